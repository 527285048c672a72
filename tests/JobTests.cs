using System.Linq;
using GameDataEditor;
using NotificationGCMLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        GDEDataManager.Init("gde_data");
        Host.Start();
    }

    static GDEUserData User
    {
        get { return Main.Sington().GetUserData(); }
    }

    static string Do(params string[] lines)
    {
        return lines.Aggregate("", (output, line) => Host.Do(line));
    }

    static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    static float Scale(string name)
    {
        return Host.Find(name).transform.localScale.x;
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void TitleScreen()
    {
        PersistentAudioSettings.MixerVolume = 0;
        Do("scene Cover", "Cover OnMusic False", "Cover OnCloseSetting");
        Assert.Equal(1, Scale("Cover"));
        Assert.False(Get<Toggle>("sound").isOn);
        Assert.True(Get<Toggle>("music").isOn);
        Assert.Equal(0f, PersistentAudioSettings.MusicVolume);
        Assert.Equal(0, Scale("Setting"));
        Do("Cover OnHelp");
        Assert.Equal("Help", Engine.scene);
        Do("scene Cover", "Cover OnSetting");
        Assert.Equal("Pokedex", Engine.scene);
    }

    [Fact]
    public void PlayOpensPokedexFirstThenGarage()
    {
        Do("Cover OnPlayer");
        Assert.Equal("Pokedex", Engine.scene);
        Do("scene Cover", "Cover OnPlayer");
        Assert.Equal("Garage", Engine.scene);
    }

    [Fact]
    public void ExitDialog()
    {
        Do("ExitGame No");
        Assert.False(Shown("ExitGame"));
        Assert.Contains("log: More games page opens", Do("scene Cover", "ExitGame ShowMoreGame"));
        Assert.False(Shown("ExitGame"));
        Do("scene Cover", "ExitGame Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Help()
    {
        Do("scene Help");
        Assert.Equal(1, Scale("Help"));
        Do("Help OnPlay");
        Assert.Equal("Garage", Engine.scene);
        Do("scene Help", "Help OnBack");
        Assert.Equal("Cover", Engine.scene);
    }

    [Fact]
    public void Coins()
    {
        Do("scene Garage");
        var coins = Get<Coins>("Coins");
        User.money = 1234;
        Do("wait 0.5");
        Assert.Equal("1234", coins.text.text);
        User.money = 77;
        NotificationCenter.DefaultCenter.PostNotification(null, "FreashCoins");
        Assert.Equal("77", coins.text.text);
        Assert.Contains("log: Widget opens: ShopPanle", Do("Coins OnShop"));
    }

    [Fact]
    public void GarageBrowsing()
    {
        Do("scene Garage");
        Assert.Equal("$0.99", Text("CarNeedRealMoneyText"));
        Do("Garage OnRight");
        Assert.Equal(new[] { false, true, false }, Get<Garage>("Garage").carShows.Select(c => c.activeSelf));
        Assert.Equal("600 $1.99 300", Text("carNeedMoney") + " " + Text("CarNeedRealMoneyText") + " " + Text("upDateNeedMoney"));
        Assert.Equal(0.9f, Get<Slider>("speedMaxLevel").value);
        Assert.Equal("Bus2", Text("carName"));
        Assert.Equal(1, Scale("CarLock"));
        Assert.True(Shown("lock1Image") && !Shown("lockImage"));
        Assert.Equal("300", Text("needmoney#2"));
    }

    [Fact]
    public void CarListEndsClamp()
    {
        Do("scene Garage", "Garage OnLeft");
        Assert.Equal(0, Get<Garage>("Garage").nowCar);
        Assert.False(Shown("leftButton"));
        Do("Garage OnRight", "Garage OnRight", "Garage OnRight");
        Assert.Equal(2, Get<Garage>("Garage").nowCar);
        Assert.False(Shown("rightButton") || Shown("board"));
        Assert.True(Shown("leftButton") && Shown("lockImage"));
    }

    [Fact]
    public void FingerPointsToAffordableCar()
    {
        Do("scene Garage");
        Assert.True(Shown("rightFiger"));
        Do("Garage OnRight");
        Assert.False(Shown("rightFiger") || Shown("leftFiger"));
        User.nowcar = "Bus3";
        Do("scene Garage");
        Assert.True(Shown("leftFiger"));
        User.money = 500;
        Do("scene Garage");
        Assert.False(Shown("rightFiger") || Shown("leftFiger"));
    }

    [Fact]
    public void BuyCarWithCoins()
    {
        Do("scene Garage", "Garage OnRight", "Garage BuyCar", "InfoWindows No");
        Assert.Equal(1000, User.money);
        Assert.Contains("log: Sound: Buy", Do("Garage BuyCar", "InfoWindows Yes"));
        Assert.Equal(400, User.money);
        Assert.True(Get<Garage>("Garage").GetNowCar().isunlcok);
        Assert.Equal(0, Scale("CarLock"));
    }

    [Fact]
    public void NotEnoughCashOpensShop()
    {
        Do("scene Garage", "Garage OnRight");
        User.money = 100;
        foreach (var click in new[] { "Garage BuyCar", "Garage OnClickUpdate", "board#2 OnClick" })
        {
            Do(click, "InfoWindows Yes");
            Assert.StartsWith("Not enough cash!", Text("infoText"));
            Assert.Contains("log: Widget opens: ShopPanle", Do("InfoWindows Yes"));
        }
        Assert.Equal(100, User.money);
    }

    [Fact]
    public void BuyCarWithRealMoney()
    {
        Assert.Contains("log: Billing: partybus.bus2 not paid", Do("scene Garage", "Garage OnRight", "Garage OnRealMoneyBuy"));
        var garage = Get<Garage>("Garage");
        Assert.False(garage.GetNowCar().isunlcok);
        garage.BuySucceeded();
        Assert.True(garage.GetNowCar().isunlcok);
        Assert.Contains("Interstitials off", Engine.log);
    }

    [Fact]
    public void Upgrade()
    {
        Do("scene Garage", "Garage OnClickUpdate", "InfoWindows Yes");
        Assert.Equal(800, User.money);
        Assert.Equal("1", Text("level"));
        Assert.Equal(0.48f, Get<Slider>("speedLevel").value);
        Do("Garage OnFullUpdate");
        Assert.Equal("5", Text("level"));
        Assert.Equal(0, Scale("UpgradeButton"));
    }

    [Fact]
    public void Customise()
    {
        Do("scene Garage", "paint#2 OnClick");
        var car = Get<Garage>("Garage").GetNowCar();
        Assert.Equal("300", Text("priceText"));
        Do("InfoWindows Yes");
        Assert.Equal(700, User.money);
        Assert.Same(car.paint_list[1], car.nowpaint);
        Do("paint#1 OnClick");
        Assert.Same(car.paint_list[0], car.nowpaint);
        Do("wheel#2 OnClick", "InfoWindows WatchAd");
        Assert.True(car.wheel_list[1].isunlcok);
        Assert.Same(car.wheel_list[1], car.nowwheel);
        var banners = new[] { "PaintBanner", "WheelBanner", "UpgradeBanner" };
        Do("Garage PaintClick");
        Assert.Equal(new[] { 1f, 0, 0 }, banners.Select(Scale));
        Do("Garage UpgradeClick");
        Assert.Equal(new[] { 0f, 0, 1 }, banners.Select(Scale));
    }

    [Fact]
    public void DailyBonus()
    {
        Assert.Contains("log: Sound: Buy", Do("scene Garage", "DailyBonus OnGet"));
        Assert.Equal(1200, User.money);
        Assert.False(Shown("DailyBonus"));
        Do("scene Garage");
        Assert.False(Shown("DailyBonus"));
    }

    [Fact]
    public void PlayAndBack()
    {
        Do("scene Garage", "Garage OnRight", "Garage Play");
        Assert.Equal("Bus2", User.nowcar);
        Assert.Equal("LevelSelect", Engine.scene);
        Do("scene Garage", "Garage OnBack");
        Assert.Equal("Cover", Engine.scene);
    }

    [Fact]
    public void ControlChoice()
    {
        PlayerPrefs.SetInt("CtrlType", 1);
        Do("scene CarPark", "HUD OpenPause");
        Assert.True(Shown("Choice1") && !Shown("Choice0"));
        Do("Pause Choose3");
        Assert.Equal(2, PlayerPrefs.GetInt("CtrlType"));
        Assert.True(Shown("Choice2") && !Shown("Choice1"));
    }

    [Fact]
    public void InGameHud()
    {
        Do("scene CarPark", "wait 1");
        Assert.Equal("0158", string.Concat(Enumerable.Range(0, 4).Select(i => Text("Time" + i))));
        Assert.True(Shown("Ctrl0"));
        Do("HUD OpenPause", "Pause Choose2", "HUD ClosePause");
        Assert.True(Shown("Ctrl1") && !Shown("Ctrl0") && Shown("Pause"));
        Do("wait 1");
        Assert.False(Shown("Pause"));
        Get<CarParkUICtrl>("HUD").SetWinInfo(3, 4, "stars", "time");
        Assert.Equal("7", Text("totalBonus"));
        Do("HUD OpenWin", "HUD ShowInfo Park here", "HUD SetScoreText 5", "HUD SetStartText 2", "HUD hideUI");
        Assert.Equal(1, Scale("win"));
        Assert.Equal("Park here 5 2", Text("ShowInfo") + " " + Text("nowScoreText") + " " + Text("starText"));
        Assert.Equal(0, Scale("Button0"));
        Assert.False(Shown("Button3"));
    }

    [Fact]
    public void FailOpensOnce()
    {
        Do("scene CarPark");
        Get<CarParkGameRule>("GameRule").time = 0.2f;
        Do("wait 0.5");
        Assert.Equal(1, Scale("Fail"));
        Host.Find("Fail").SetActive(false);
        Do("wait 0.5");
        Assert.False(Shown("Fail"));
    }

    [Fact]
    public void Ride()
    {
        Do("scene CarPark");
        var car = Get<VehicleController>("Car");
        Assert.DoesNotContain("Sound: Ride", Do("key V"));
        Assert.Contains("log: Sound: Ride", Do("RideTrigger OnTriggerEnter", "key V"));
        Assert.False(car.isCanUse);
        Do("wait 0.6");
        Assert.True(car.isCanUse);
        Do("key C", "wait 0.6");
        Assert.False(car.isCanUse);
        Do("RideTrigger OnTriggerExit");
        Assert.DoesNotContain("Sound: Ride", Do("key V"));
    }

    [Fact]
    public void Dancers()
    {
        Do("scene CarPark");
        var animator = Get<Animator>("Dancer");
        Assert.Equal("dance", animator.state);
        Do("Dancer WalkToTarget Point0,Point1,Point2");
        Assert.Equal("IdleWalk", animator.state);
        Do("wait 2.5");
        Assert.Equal("UphillWalk", animator.state);
        Do("wait 3");
        Assert.False(Shown("Dancer"));
    }

    [Fact]
    public void DancerPastLastPointSkipsAhead()
    {
        Do("scene CarPark");
        var dancer = Get<DancePeople>("Dancer");
        var points = new[] { "Point0", "Point1", "Point2" }.Select(n => Host.Find(n).transform).ToArray();
        dancer.transform.position = new Vector3(5, 0, 0);
        dancer.WalkToTarget(points);
        Assert.Equal(1, dancer.nowPoint);
        Assert.Equal(5, dancer.transform.position.x);
        dancer.nowPoint = 0;
        dancer.transform.position = new Vector3(1, 0, 0);
        dancer.WalkToTarget(points);
        Assert.Equal(0, dancer.nowPoint);
        Assert.Equal(2, dancer.transform.position.z);
    }

    [Fact]
    public void ColorDoor()
    {
        SceneManager.LoadScene("CarPark");
        var material = Get<Renderer>("ColorDoor").material;
        var marks = new[] { "0.5 0 0 0.5", "0 0.5 0 0.5", "0.5 0.46 0.01 0.5" };
        var seen = Enumerable.Range(0, 14).Select(i =>
        {
            Engine.Frame(0.1f);
            var c = material.color;
            return $"{c.r:0.##} {c.g:0.##} {c.b:0.##} {c.a:0.##}";
        }).Where(marks.Contains);
        Assert.Equal(marks.Append(marks[0]), seen.Take(4));
    }

    [Fact]
    public void LampCulling()
    {
        Do("scene CarPark");
        var light = Get<Projector>("light");
        Assert.False(light.enabled);
        Do("Lamp OnBecameVisible");
        Assert.True(light.enabled);
        Do("Lamp OnBecameInvisible");
        Assert.False(light.enabled);
    }
}

// The Unity editor's part: builds the scenes in code, filling fields as a scene file would, runs frames and turns
// lines into clicks and keys (see README).
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static string Start()
    {
        Engine.scenes["Cover"] = Cover;
        Engine.scenes["Help"] = () => Add<HelpCtrl>(Panel("Help"));
        Engine.scenes["Pokedex"] = () => { };
        Engine.scenes["LevelSelect"] = () => { };
        Engine.scenes["Loading"] = () => Add<Loading>(Make("Loading"));
        Engine.scenes["Garage"] = Garage;
        Engine.scenes["CarPark"] = CarPark;
        return Do("scene Cover");
    }

    public static string Do(string line)
    {
        var word = line.Split(' ', 3);
        float seconds = 0.5f;
        if (word[0] == "wait")
        {
            seconds = float.Parse(word[1]);
        }
        else if (word[0] == "key")
        {
            Engine.keys.Add(Enum.Parse<KeyCode>(word[1]));
        }
        else if (word[0] == "scene")
        {
            SceneManager.LoadScene(word[1]);
        }
        else
        {
            object arg = word.Length < 3 ? null : word[2].Contains(',') ? word[2].Split(',').Select(n => Find(n).transform).ToArray() : word[2];
            Find(word[0]).SendMessage(word[1], arg);
        }
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Engine.Frame(0.1f);
        }
        return State();
    }

    public static GameObject Find(string name)
    {
        var part = name.Split('#');
        return Engine.all.Where(g => g.name == part[0] && g.activeInHierarchy).ElementAt(part.Length > 1 ? int.Parse(part[1]) - 1 : 0);
    }

    static string State()
    {
        var s = new StringBuilder("scene " + Engine.scene + ", money " + Main.Sington().GetUserData().money + "\n");
        foreach (var g in Engine.all.Where(g => g.activeInHierarchy))
        {
            s.Append("  " + g.name + (g.transform.localScale.x == 1 ? "" : " scale " + g.transform.localScale.x.ToString("0.##")));
            foreach (var c in new Component[] { g.GetComponent<Text>(), g.GetComponent<Slider>(), g.GetComponent<Toggle>(), g.GetComponent<Image>(), g.GetComponent<Animator>(), g.GetComponent<Renderer>(), g.GetComponent<Projector>(), g.GetComponent<VehicleController>() })
            {
                s.Append(c switch
                {
                    Text t => " text '" + t.text + "'",
                    Slider v => " value " + v.value.ToString("0.##"),
                    Toggle t => " on " + t.isOn,
                    Image i => " colour " + Rgba(i.color) + " " + i.sprite?.name,
                    Animator a => " state " + a.state,
                    Renderer r => " colour " + Rgba(r.material.color),
                    Projector p => " enabled " + p.enabled,
                    VehicleController v => " isCanUse " + v.isCanUse,
                    _ => ""
                });
            }
            s.Append("\n");
        }
        Engine.log.ForEach(l => s.Append("log: " + l + "\n"));
        Engine.log.Clear();
        return s.ToString();
    }

    static string Rgba(Color c)
    {
        return string.Join(",", new[] { c.r, c.g, c.b, c.a }.Select(x => x.ToString("0.##")));
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        return g;
    }

    static GameObject Panel(string name, bool active = true)
    {
        var g = Make(name);
        g.transform.localScale = Vector3.zero;
        g.SetActive(active);
        return g;
    }

    static GameObject[] Many(string name, int count, GameObject parent = null)
    {
        return Enumerable.Range(0, count).Select(i => Make(name + i, parent)).ToArray();
    }

    static T Add<T>(GameObject g, Action<T> set = null) where T : Component
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        foreach (var f in typeof(T).GetFields())
        {
            var type = f.FieldType;
            if (f.GetValue(c) == null && !type.IsArray && type.FullName.StartsWith("UnityEngine."))
            {
                var child = Make(f.Name, g);
                f.SetValue(c, type == typeof(GameObject) ? child : type.IsAssignableFrom(typeof(RectTransform)) ? child.transform : child.AddComponent(type));
            }
        }
        return c;
    }

    static void Cover()
    {
        Add<Cover>(Panel("Cover"));
        Make("Setting");
        Add<ExitGame>(Make("ExitGame"));
    }

    static void Garage()
    {
        Add<Coins>(Make("Coins"));
        Add<InfoWindowsCtrl>(Make("InfoWindows"));
        Make("CarNeedRealMoneyText").AddComponent<Text>();
        new[] { "CarLock", "UpgradeButton", "OnlyMoney", "PaintBanner", "WheelBanner", "UpgradeBanner" }.ToList().ForEach(n => Panel(n));
        var garage = Add<Garage>(Make("Garage"), g =>
        {
            g.playwindos = Add<PlayerInfoWindows>(Make("PlayerInfo"));
            g.paints = ItemList("Paints", ItemBuyButton.ItemType.paint);
            g.wheels = ItemList("Wheels", ItemBuyButton.ItemType.wheel);
            g.borads = ItemList("Boards", ItemBuyButton.ItemType.board);
            g.animoney = Panel("animoneygarage", false);
            g.daily = Make("DailyBonus");
        });
        Add<DailyBonusCtrl>(garage.daily).garage = garage;
        garage.daily.SetActive(false);
    }

    static ItemListCtrl ItemList(string name, ItemBuyButton.ItemType type)
    {
        return Add<ItemListCtrl>(Make(name), l => l.copyobj = Add<ItemBuyButton>(Make(type.ToString(), l.gameObject), b => b.type = type).gameObject);
    }

    static void CarPark()
    {
        var hud = Add<CarParkUICtrl>(Make("HUD"), u =>
        {
            u.gameRule = Add<CarParkGameRule>(Make("GameRule"));
            u.pause = Panel("Pause", false);
            u.fail = Panel("Fail", false);
            u.win = Panel("win", false);
            u.infoText = Panel("ShowInfo").AddComponent<Text>();
            u.text = Many("Time", 4).Select(g => g.AddComponent<Text>()).ToArray();
            u.ctrls = Many("Ctrl", 3);
            u.neewHideButtons = Many("Button", 4);
        });
        hud.gameRule.ui = hud;
        Add<CtrlChoose>(hud.pause).yess = Many("Choice", 3, hud.pause);
        Add<GoUpTriger>(Make("RideTrigger")).car = Add<VehicleController>(Make("Car")).gameObject;
        var points = Many("Point", 3).Select(g => g.transform).ToArray();
        for (int i = 0; i < points.Length; i++)
        {
            points[i].position = new Vector3(2 * i, 0, 2);
        }
        Add<DancePeople>(Make("Dancer")).gameObject.AddComponent<Animator>();
        Add<ColorDoor>(Make("ColorDoor")).gameObject.AddComponent<Renderer>();
        Add<LampCull>(Make("Lamp"));
        Add<ExitGame>(Make("ExitGame"));
    }
}

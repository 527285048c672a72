using UnityEngine;
using UnityEngine.UI;
using Zallalin.Ads;

public class InfoWindowsCtrl : ZallalinComponent
{
    private static InfoWindowsCtrl instance;

    public Text infoText;

    public Text priceText;

    public GameObject watchAdButton;

    private GameObject target;

    private string yesMethod;

    private string adMethod;

    void Awake()
    {
        instance = this;
        this.gameObject.SetActive(false);
    }

    public static void AddInfo(GameObject target, string info, string yesMethod, bool isOnlyYes = false, string noMethod = "", bool isShowPrice = false, int price = 0, string adMethod = "", bool isRealMoney = false)
    {
        instance.target = target;
        instance.yesMethod = yesMethod;
        instance.adMethod = adMethod;
        instance.infoText.text = info;
        instance.priceText.text = string.Empty + price;
        instance.priceText.gameObject.SetActive(isShowPrice);
        instance.watchAdButton.SetActive(isShowPrice);
        instance.gameObject.SetActive(true);
    }

    public void Yes()
    {
        this.No();
        this.target.SendMessage(this.yesMethod);
    }

    public void No()
    {
        this.gameObject.SetActive(false);
    }

    public void WatchAd()
    {
        this.No();
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
    }

    public override void OnUnityVideoAdCompleted()
    {
        this.target.SendMessage(this.adMethod);
    }
}

// Stand-in for the Zallalin ads and billing SDK: billing is never paid here and calls nothing back; a rewarded video
// counts as watched at once.
using UnityEngine;

namespace Zallalin.Ads
{
    public class ZallalinComponent : MonoBehaviour
    {
        public virtual void BuySucceeded()
        {
        }

        public virtual void OnUnityVideoAdCompleted()
        {
        }
    }

    public class ZallalinSDK
    {
        static ZallalinSDK instance = new ZallalinSDK();

        public static ZallalinSDK Instance()
        {
            return instance;
        }

        public void BillItem(ZallalinComponent component, string productKey)
        {
            Debug.Log("Billing: " + productKey + " not paid");
        }

        public void WatchRewardUnityVideoAd(ZallalinComponent component)
        {
            Debug.Log("Rewarded video watched");
            component.OnUnityVideoAdCompleted();
        }

        public void CloseAdMobeInterstitialAllTheTime()
        {
            Debug.Log("Interstitials off");
        }
    }
}

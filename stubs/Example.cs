// Stand-in for the CSJ ad SDK's Unity bridge, not the SDK: no ad is fetched or drawn, and each step
// writes one log line.
namespace ChangShangJia
{
    using System.Collections.Generic;
    using UnityEngine;
    using YFAPI.ADV;

    public class Example : MonoBehaviour
    {
        bool started;
        List<string> loaded = new List<string>();

        public void InitializeSDK()
        {
            this.started = true;
            Debug.Log("CSJ: SDK started, appid " + YFAdvID.csj_appid);
        }

        /// <summary>
        /// A loaded splash shows at once and, as it closes, ends the splash on the ad manager.
        /// </summary>
        public void LoadSplashAd()
        {
            if (this.Load("splash", YFAdvID.csj_splashPosId) && this.Show("splash"))
            {
                YFAdvMgr mgr = GetComponent<YFAdvMgr>();
                mgr.isSplashAdShow = true;
                mgr.SplashAdOver();
            }
        }

        public void LoadExpressRewardAd()
        {
            this.Load("reward", YFAdvID.csj_rewardVideoPosId);
        }

        /// <summary>
        /// A loaded reward ad plays to its end and rewards the player.
        /// </summary>
        public void ShowExpressRewardAd()
        {
            if (this.Show("reward"))
            {
                GetComponent<YFAdvMgr>().CallReward();
            }
        }

        public void LoadExpressBannerAd()
        {
            this.Load("banner", YFAdvID.csj_bannerPosId);
        }

        public void LoadExpressFeedAd()
        {
            this.Load("feed", YFAdvID.csj_FeedPosId);
        }

        public void ShowExpressFeedAd()
        {
            this.Show("feed");
        }

        public void DisposeAds()
        {
            this.loaded.Clear();
            Debug.Log("CSJ: ads disposed");
        }

        bool Load(string ad, string posId)
        {
            if (this.started)
            {
                this.loaded.Add(ad);
            }
            Debug.Log("CSJ: " + ad + " ad " + posId + (this.started ? " loaded" : " not loaded, SDK not started"));
            return this.started;
        }

        bool Show(string ad)
        {
            bool isLoaded = this.loaded.Contains(ad);
            Debug.Log("CSJ: " + (isLoaded ? ad + " ad shown" : "no " + ad + " ad to show"));
            return isLoaded;
        }
    }
}

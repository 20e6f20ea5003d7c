/*
 * Drives the game's ad flow from a single persistent manager. On Awake it reads the ad IDs saved
 * in PlayerPrefs, or asks the server for them when none are saved. It then initializes the Example
 * component on the same GameObject and, after a short delay, loads the splash and reward ads. A
 * startup logo stays up until the splash ends or a 4.5 second timer runs out. Code outside can
 * subscribe to splash-over and reward-close delegates. Most load and show calls forward to the
 * Example component, so InitSDK must have set it before they run.
 */
namespace YFAPI.ADV
{
    using ChangShangJia;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class YFAdvMgr : UnitySingleton<YFAdvMgr>
    {
        /// <summary>
        /// 缓存广告比例的列表
        /// </summary>
        public List<AdvRate> advRates = new List<AdvRate>();

        /// <summary>
        /// 获取列表里广告比例的下标
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        int GetAdvRateListIndex(AdvType type)
        {
            // Linear search that returns the first matching index, or -1 when the type is absent
            // or the list is empty.
            for (int i = 0; i < this.advRates.Count; ++i)
            {
                if (this.advRates[i].advType == type)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 开始屏的logo
        /// </summary>
        public GameObject AwakeLogo;
        /// <summary>
        /// 是否显示开屏广告
        /// </summary>
        public bool isSplashAdShow = false;
        Coroutine awakeCor;

        /// <summary>
        /// base.Awake runs first so the singleton is set up, and InitSDK assigns csjExample before
        /// any forwarding method can use it. The logo coroutine handle is kept so SplashAdOver can
        /// stop the timeout.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            this.InitSDK();
            this.awakeCor = StartCoroutine(CloseAwakeLogo());
        }

        /// <summary>
        /// 初始化广告sdk
        /// </summary>
        void InitSDK()
        {
            csjExample = GetComponent<Example>();
            YFAdvID.csj_appid = PlayerPrefs.GetString("CSJ_AppId", string.Empty);
            YFAdvID.csj_rewardVideoPosId = PlayerPrefs.GetString("CSJ_RewardId", string.Empty);
            YFAdvID.csj_splashPosId = PlayerPrefs.GetString("CSJ_SplashId", string.Empty);

            // The server is asked only when all three saved IDs are empty. If even one is saved,
            // the else branch marks setup done and initializes with whatever values were loaded.
            if (YFAdvID.csj_appid == string.Empty
                && YFAdvID.csj_rewardVideoPosId == string.Empty
                && YFAdvID.csj_splashPosId == string.Empty)
            {
                UnitySingleton<HttpWork>.Instance.GetPosId(delegate (bool isSuccess)
                 {
                     // On the server path isInit follows the callback result, so a failed fetch
                     // leaves the SDK uninitialized and no splash or reward ad is loaded.
                     isInit = isSuccess;
                     if (isSuccess)
                     {
                         csjExample.InitializeSDK();
                     }
                     if (this.isInit)
                     {
                         StartCoroutine(LoadSplash());
                     }
                 });
            }
            else
            {
                this.isInit = true;
                csjExample.InitializeSDK();
                StartCoroutine(LoadSplash());
            }
        }

        void Start()
        {
            UnitySingleton<HttpWork>.Instance.GetJiaoBenID();
        }

        IEnumerator LoadSplash()
        {
            // The splash and reward loads start 1.5 seconds after initialization, not immediately.
            yield return new WaitForSeconds(1.5f);
            LoadSplashAd();
            LoadExpressRewardAd();
        }

        IEnumerator CloseAwakeLogo()
        {
            if (AwakeLogo != null)
            {
                AwakeLogo.SetActive(true);
            }
            // The logo appears at once. If nothing has set isSplashAdShow to true after 4.5
            // seconds, the logo is closed and the splash callbacks fire anyway, so startup can go
            // on without an ad.
            yield return new WaitForSeconds(4.5f);
            if (!this.isSplashAdShow)
            {
                SplashAdOver();
            }
        }

        public void LoadSplashAd()
        {
            csjExample.LoadSplashAd();
        }

        /// <summary>
        /// 预载开屏
        /// </summary>
        public void PreLoadSplash()
        {
        }

        /// <summary>
        /// This can be reached from the ad side or from the timeout. Stopping the coroutine keeps
        /// the timer from firing the callbacks a second time, but the callbacks are not cleared, so
        /// every further call runs them again.
        /// </summary>
        public void SplashAdOver()
        {
            if (this.awakeCor != null)
                StopCoroutine(this.awakeCor);

            if (this.AwakeLogo != null)
            {
                this.AwakeLogo.SetActive(false);
            }
            if (this.splashCallBack != null)
            {
                this.splashCallBack();
            }
        }

        /// <summary>
        /// 开屏广告的结束回调
        /// </summary>
        System.Action splashCallBack;

        public void AddSplashOverCallBack(System.Action action)
        {
            // Delegates are multicast: adding the same action twice makes it run twice, and each
            // remove takes out one copy.
            this.splashCallBack += action;
        }

        public void RemoveSplashOverCallBack(System.Action action)
        {
            this.splashCallBack -= action;
        }

        static void callbackmethod(bool success, string message)
        {
            Debug.Log("`````````````````初始化``````" + success.ToString() + "-----" + message);
        }

        /// <summary>
        /// 激励的次数
        /// </summary>
        int[] playCount;

        public string RewardUUID = "";

        /// <summary>
        /// 激励广告的回调
        /// </summary>
        System.Action rewardCallBack;

        Example csjExample;

        bool isInit = false;
        /// <summary>
        /// 加载穿山甲的激励广告
        /// </summary>
        public void LoadExpressRewardAd()
        {
            // Before isInit is true this does nothing, with no error and no retry.
            if (isInit)
            {
                csjExample.LoadExpressRewardAd();
            }
        }

        public void ShowExpressRewardAd()
        {
            // The ad is shown only inside the server callback, so it waits until HttpWork reports
            // back.
            UnitySingleton<HttpWork>.Instance.AddAdvertToServer(YFAdvID.csj_rewardVideoPosId, "穿山甲", "激励",
                delegate (bool isSuccess)
                {
                    csjExample.ShowExpressRewardAd();
                });
        }

        public void AddRewardCloseCallBack(System.Action action)
        {
            this.rewardCallBack += action;
        }

        public void RemoveRewardCloseCallBack(System.Action action)
        {
            this.rewardCallBack -= action;
        }

        /// <summary>
        /// 激励广告看完的回调（不需要用参数）
        /// </summary>
        public void CallReward()
        {
            // The delegate is null when nobody is subscribed, so the check avoids a
            // NullReferenceException.
            if (this.rewardCallBack != null)
            {
                this.rewardCallBack();
            }
        }

        public void CallReward(string code)
        {
            if (this.rewardCallBack != null)
            {
                this.rewardCallBack();
            }
        }

        AndroidJavaObject _ajc;

        public void CloseAdToServer(string content = "")
        {
            UnitySingleton<HttpWork>.Instance.CloseAdvertToServer(null);
        }

        #region 插屏

        public void LoadExpressFullScreenVideoAd(AdvManufacturer adv)
        {
        }

        public void LoadExpressFullScreenVideoAdAgain()
        {
        }

        public void ShowExpressFullScreenVideoAd(AdvManufacturer adv)
        {
        }

        #endregion 插屏

        #region banner

        public void LoadExpressBannerAd(AdvManufacturer adv)
        {
            // Only AdvManufacturer.CSJ is handled. Every other value returns without loading.
            if (adv != AdvManufacturer.CSJ) return;
            this.csjExample.LoadExpressBannerAd();
        }

        public void ShowExpressBannerAd(AdvManufacturer adv)
        {
        }

        public void CloseBannerAd(AdvManufacturer adv)
        {
        }

        #endregion banner

        #region feed

        public void LoadExpressFeedAd()
        {
            // Unlike the reward load, this makes no isInit check before forwarding.
            this.csjExample.LoadExpressFeedAd();
        }

        public void ShowExpressFeedAd()
        {
            this.csjExample.ShowExpressFeedAd();
        }
        #endregion feed

        public void ClearAd()
        {
            this.csjExample.DisposeAds();
        }
    }
}

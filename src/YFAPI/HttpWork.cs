/*
 * Sends GET requests to serverUrl as coroutines on the singleton: Get appends the request to the
 * URL, yields the WWW and passes it to a callback. GetPosId and GetJiaoBenID store the answers in
 * YFAdvID statics and in jiaoBenID, while AddAdvertToServer and CloseAdvertToServer only report
 * success. The script id stays empty until GetJiaoBenID's answer arrives, so reports sent before
 * then carry an empty id.
 */
namespace YFAPI
{
    using System;
    using System.Collections;
    using UnityEngine;
    using YFAPI.ADV;

    /// <summary>
    /// 游戏广告服务器的客户端
    /// </summary>
    public class HttpWork : UnitySingleton<HttpWork>
    {
        /// <summary>
        /// 广告服务器的地址
        /// </summary>
        public static string serverUrl = "http://127.0.0.1:8086/";

        /// <summary>
        /// 本游戏的脚本id，随每次上报发送
        /// </summary>
        string jiaoBenID = "";

        /// <summary>
        /// 从服务器取穿山甲的三个广告Id
        /// </summary>
        public void GetPosId(Action<bool> callBack)
        {
            StartCoroutine(Get("GetPosId?package=" + Uri.EscapeDataString(YFAdvID.packageName), delegate (WWW w)
            {
                // The body must have exactly three comma-separated fields: "5001,9451,8871" sets
                // appid 5001, reward 9451 and splash 8871, while two or four fields, or an error,
                // leave the ids unchanged and pass false.
                string[] ids = w.text.Split(',');
                bool isSuccess = w.error == null && ids.Length == 3;
                if (isSuccess)
                {
                    YFAdvID.csj_appid = ids[0];
                    YFAdvID.csj_rewardVideoPosId = ids[1];
                    YFAdvID.csj_splashPosId = ids[2];
                }
                // callBack is called without a null check, unlike in Report, so it must not be
                // null here.
                callBack(isSuccess);
            }));
        }

        public void GetJiaoBenID()
        {
            StartCoroutine(Get("GetJiaoBenID?package=" + Uri.EscapeDataString(YFAdvID.packageName), delegate (WWW w)
            {
                // On an error the previous script id is kept.
                if (w.error == null)
                {
                    this.jiaoBenID = w.text;
                }
            }));
        }

        public void AddAdvertToServer(string posId, string manufacturer, string type, Action<bool> callBack)
        {
            // Each value is escaped, so a comma, & or space in an id cannot split the query.
            Report("AddAdvert?id=" + Uri.EscapeDataString(this.jiaoBenID) + "&posId=" + Uri.EscapeDataString(posId)
                + "&manufacturer=" + Uri.EscapeDataString(manufacturer) + "&type=" + Uri.EscapeDataString(type), callBack);
        }

        public void CloseAdvertToServer(Action<bool> callBack)
        {
            Report("CloseAdvert?id=" + Uri.EscapeDataString(this.jiaoBenID), callBack);
        }

        void Report(string request, Action<bool> callBack)
        {
            StartCoroutine(Get(request, delegate (WWW w)
            {
                if (callBack != null)
                {
                    // Success means only that the request returned without error; the body is
                    // ignored.
                    callBack(w.error == null);
                }
            }));
        }

        IEnumerator Get(string request, Action<WWW> done)
        {
            WWW w = new WWW(serverUrl + request);
            yield return w;
            done(w);
        }
    }
}

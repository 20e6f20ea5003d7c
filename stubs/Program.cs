// The start: plays Unity's part as host of the game's scene, built here in code, on the stand-ins.
using System;
using ChangShangJia;
using UnityEngine;
using UnityEngine.UI;
using YFAPI;
using YFAPI.ADV;

class Program
{
    static void Main()
    {
        AdServer server = new AdServer(HttpWork.serverUrl);
        server.apps[YFAdvID.packageName] = new[] { "5001001", "945001001", "887001001", "1" };

        GameObject adv = new GameObject("YFAdvMgr");
        adv.AddComponent<Example>();
        GameObject logo = new GameObject("AwakeLogo");
        adv.AddComponent<YFAdvMgr>().AwakeLogo = logo;
        YFAdvMgr.Instance.AddSplashOverCallBack(() => Debug.Log("splash over"));

        GameObject key = new GameObject("KeyText");
        key.AddComponent<Text>();
        key.AddComponent<GetText>();

        Engine.Play(6);
        Console.WriteLine("AwakeLogo active: " + logo.activeSelf);
        Console.WriteLine("KeyText: " + key.GetComponent<Text>().text);
    }
}

/*
 * Gathers ad configuration in public static fields: the app's name and package, a debug switch,
 * and ad slot IDs for two ad networks. Because the fields are static and not readonly, each value
 * is shared across the process and can be reassigned at runtime. Any code reading a field sees the
 * value last assigned to it.
 */
namespace YFAPI.ADV
{
/// <summary>
/// 广告ID存放类，使用时直接调用该脚本中的参数即可。
/// </summary>
public class YFAdvID
{
    public static string appName = "翻瓶子";//游戏的中文名称
    public static string packageName = "com.example.game";//游戏的包名
    public static bool isDebugMode = false;  //默认false。编辑器中请设置为true调试模式（否则无法请求到广告）
    
    // 按需配置；上架前请将以下广告位改成后台申请的广告位Id
    public static bool isWaiBuZhuTi = false;
    
    // 穿山甲相关广告Id
    public static string csj_appid = "";                                    //当前应用appid
    public static string csj_rewardVideoPosId = "";						  //当前应用激励视频广告位Id
    public static string csj_splashPosId = "";						      //当前应用开屏广告位Id
    public static string csj_bannerPosId = "YOUR_CSJ_BANNER_POS_ID";					  //当前应用Banner广告位Id
    public static string csj_intersititialVideoPosId = "YOUR_CSJ_INTERSTITIAL_VIDEO_POS_ID";		  //当前应用插屏视频广告位Id
    public static string csj_FeedPosId = "YOUR_CSJ_FEED_POS_ID";						 //信息流广告ID

    // 优量汇相关广告Id
    public static string ylh_intersititialVideoPosId = "YOUR_YLH_INTERSTITIAL_VIDEO_POS_ID";	       //优量汇当前应用插屏视频广告位Id
}
}

namespace YFAPI.ADV
{
    /// <summary>
    /// 广告厂商
    /// </summary>
    public enum AdvManufacturer
    {
        CSJ, //穿山甲
        YLH, //优量汇
    }

    /// <summary>
    /// 广告类型
    /// </summary>
    public enum AdvType
    {
        Splash,
        Reward,
        FullScreenVideo,
        Banner,
        Feed,
    }

    /// <summary>
    /// 广告比例
    /// </summary>
    public class AdvRate
    {
        public AdvType advType;
    }
}

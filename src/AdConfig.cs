/// <summary>
/// Groups compile-time ad network settings into nested static classes, each holding an app id and a
/// reward-video placement id for one network, with SigMob also carrying an app key. As const
/// fields, these values are compiled into every place that reads them.
/// </summary>
public class AdConfig
{
    /// <summary>
    /// 快手广告
    /// </summary>
    public static class Ks
    {
        public const string AppId = "YOUR_KS_APP_ID";
        /// <summary>
        /// Unlike the string placement ids in the other two classes, this one is a long.
        /// </summary>
        public const long RewardVideoPosId = 0L;
    }
    /// <summary>
    /// sigMob广告
    /// </summary>
    public static class SigMob
    {
        public const string AppId = "YOUR_SIGMOB_APP_ID";
        public const string AppKey = "YOUR_SIGMOB_APP_KEY";
        public const string RewardVideoPosId = "YOUR_SIGMOB_REWARD_VIDEO_POS_ID";
    }
    /// <summary>
    /// 优量汇广告
    /// </summary>
    public static class Ylb
    {
        public const string AppId = "YOUR_YLB_APP_ID";
        /// <summary>
        /// 激励视频
        /// </summary>
        public const string RewardVideoPosId = "YOUR_YLB_REWARD_VIDEO_POS_ID";
    }
}

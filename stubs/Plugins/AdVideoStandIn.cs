// Stand-in for the playback the ad SDK stand-ins share: an ad "plays" at once and closes, watched
// to its end or not as the host or a test sets (WatchToEnd), and the close restores the ad flag.
using UnityEngine;

public static class AdVideoStandIn
{
    /// <summary>
    /// Whether the player watches the videos to their end.
    /// </summary>
    public static bool WatchToEnd = true;

    /// <summary>
    /// Plays a reward video of the named network and reports how it closed to AdManager.
    /// </summary>
    public static void PlayRewardVideo(string network)
    {
        Debug.Log(network + " reward video played, watched to end: " + WatchToEnd);
        Close(KaiPingEnum.expressReward);
        UnityDoDesSingle<AdManager>.Get.RewardVideoClose(WatchToEnd);
    }

    /// <summary>
    /// The close callback: the game restores that ad's flag a moment later.
    /// </summary>
    public static void Close(KaiPingEnum king)
    {
        if (GameControllerScript.VideoTimer_Action != null)
        {
            GameControllerScript.VideoTimer_Action(king);
        }
    }
}

/// <summary>
/// The ad kinds (and the WeChat sign-in) whose flags GameControllerScript.VideoTimerIEnumer restores.
/// </summary>
public enum KaiPingEnum
{
    splash,
    expressFeed,
    fullScreen,
    expressReward,
    wxLogin,
}

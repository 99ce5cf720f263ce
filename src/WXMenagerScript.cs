using UnityEngine;

/// <summary>
/// The player's WeChat state. WXToken is "00000" until the player signs in through WeChat; it and
/// WXHasWithdrawal are kept in PlayerPrefs across starts.
/// </summary>
public static class WXMenagerScript
{
    public static string WXToken
    {
        get { return PlayerPrefs.GetString("WXToken", "00000"); }
        set { PlayerPrefs.SetString("WXToken", value); }
    }
    //微信授权码
    public static string WXCode;
    //是否已经提现过 0没有 1有
    public static int WXHasWithdrawal
    {
        get { return PlayerPrefs.GetInt("WXHasWithdrawal", 0); }
        set { PlayerPrefs.SetInt("WXHasWithdrawal", value); }
    }
    public static string WXName;
    public static Texture WXIcon;
}

using UnityEngine;

/// <summary>
/// Online-time claim state.
/// </summary>
public class OnLineTimeManagerScript
{
    /// <summary>
    /// Online-time claims made, kept across starts.
    /// </summary>
    public static int OnLineGetAwardCount
    {
        get { return PlayerPrefs.GetInt("OnLineGetAwardCount", 0); }
        set { PlayerPrefs.SetInt("OnLineGetAwardCount", value); }
    }
}

using UnityEngine;

/// <summary>
/// Seven-day sign-in state.
/// </summary>
public class SingManagerScript
{
    /// <summary>
    /// Days of the seven already claimed, kept across starts.
    /// </summary>
    public static int SingInNumber
    {
        get { return PlayerPrefs.GetInt("SingInNumber", 0); }
        set { PlayerPrefs.SetInt("SingInNumber", value); }
    }
}

/*
 * Serializable save data for ad scheduling: a list of time strings, the current priority, and one
 * counter per ad network.
 */
using System.Collections.Generic;

[System.Serializable]
public class AdModel
{
    public List<string> adTime = new List<string>();

    public int currPriority;

    public int csjNum;

    public int ylbNum;

    public int ylhNum;

    public int ksNum;

    public int sigNum;
}

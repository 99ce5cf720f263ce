// Stand-in for the analytics SDK: no network; it logs each level and event through Debug.Log
// once Init has started it, as the SDK sends nothing before it is started.
using UnityEngine;

public static class StatisticsConfig
{
    public enum EventId
    {
        DownLoadCSJTaskNum,
        DownLoadYLBTaskNum,
        DownLoadTaskNum,
    }
}

public class StatisticsManager : UnityDoDesSingle<StatisticsManager>
{
    bool started;
    StatisticsConfig.EventId eventId;

    public void Init()
    {
        started = true;
        Debug.Log("[Statistics] started");
    }

    public void StartLevel(int level) { Send("StartLevel " + level); }

    public void FinishLevel(int level) { Send("FinishLevel " + level); }

    public void FailLevel(int level) { Send("FailLevel " + level); }

    public void SetEventId(StatisticsConfig.EventId id) { eventId = id; }

    public void SendEvent() { Send("Event " + eventId); }

    public void SendEvent(StatisticsConfig.EventId id) { Send("Event " + id); }

    void Send(string what)
    {
        if (!started)
        {
            Debug.Log("[Statistics] not started, dropped: " + what);
            return;
        }
        Debug.Log("[Statistics] " + what);
    }
}

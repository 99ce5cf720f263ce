/// <summary>
/// The saved game: levels, coins and task progress, kept as one JSON file.
/// </summary>
public class SaveJsonScripts
{
    public int ForceLevel;
    public int SpeedLevel;
    public int ElasticityLevel;
    public int GoldNum;
    public int Level;
    public int OFFLine;
    public int RedPackge;
    //每日任务
    public EveryDayTaskClass[] evelyDayArr = new EveryDayTaskClass[0];
    //主线任务
    public LineTaskClass[] lineArr = new LineTaskClass[0];
}

/// <summary>
/// One daily task's progress: below 1 under way, 1 claimable, 1.1 the watch-an-ad task, 1.3 claimed.
/// </summary>
public class EveryDayTaskClass
{
    public int id;
    public double progress;
}

/// <summary>
/// One line task's progress, as EveryDayTaskClass.
/// </summary>
public class LineTaskClass
{
    public int id;
    public double progress;
}

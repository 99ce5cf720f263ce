/// <summary>
/// Multiplier of the level reward's video claim (RedPackageAwardScript).
/// </summary>
public enum MultipleEnum
{
    TwoMultiple,
    ThreeMultiple,
    EngitMultiple,
    SiexMultiple,
    TenMultiple
}

/// <summary>
/// Prefab names under Resources/UI/UIPage that MyToolsScript.CreatUGUI loads.
/// </summary>
public enum UINameEnum
{
    ClearingWinRedPackageCanvas,
    ClearingWinCanvas,
    ClearingLoseCanvas,
    CongratulationPackge,
    SinginCanvas,
    LuckTurntableCanvas,
    TaskPageCanvas,
    MyMessagePageCanvas,
    LoadingCanvas
}

/// <summary>
/// Which reward AccomplishRedPackgeScript pays.
/// </summary>
public enum GetAwardKing
{
    singin,
    online,
    lineTask,
    everyDay
}

/// <summary>
/// The four upgradable attributes.
/// </summary>
public enum AttributeEnum
{
    Force,
    Speed,
    Elasticity,
    OFFLine
}

/// <summary>
/// The two task lists of the task page.
/// </summary>
public enum TaskKingEnum
{
    LinTask,
    EveryDayTask
}

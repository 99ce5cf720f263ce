using System.Collections.Generic;

/// <summary>
/// Reads the task ids that the task page lists.
/// </summary>
public class RedTaskData
{
    /// <summary>
    /// Ids of that kind's tasks in the order the list shows them: the table's order, counting
    /// from 1.
    /// </summary>
    public List<int> ReadTaskID(TaskKingEnum king)
    {
        List<int> ids = new List<int>();
        if (king == TaskKingEnum.LinTask)
            ids.AddRange(StaticData.Ins.LinetaskdateDataAutoDate.Keys);
        else
            ids.AddRange(StaticData.Ins.DailytaskDataAutoData.Keys);
        ids.Sort();
        return ids;
    }
}

using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The fields of the save that SaveDateToLitJson writes.
/// </summary>
public enum JsonDateNameEnum
{
    ForceLevel,
    SpeedLevel,
    ElasticityLevel,
    GoldNum,
    Level,
    OFFLine,
    RedPackge,
    evelyDayArr,
    lineArr,
}

/// <summary>
/// The field of a task entry that SaveDateToLitJson writes.
/// </summary>
public enum TaskDataEnum
{
    progress,
}

/// <summary>
/// Reads and writes the save (SaveJsonScripts) as one JSON file under Application.persistentDataPath.
/// Every write reads the file, changes one value and writes it back.
/// </summary>
public class MyLitJosnControllerScript
{
    string JsonPath
    {
        get { return Path.Combine(Application.persistentDataPath, "SaveJsonScripts.json"); }
    }

    //没有存档时创建一个空的存档
    public void CreatJsonFile()
    {
        if (!File.Exists(JsonPath))
        {
            WriteLitJson(new SaveJsonScripts());
        }
    }

    public SaveJsonScripts ReadLitJson()
    {
        return JsonMapper.ToObject<SaveJsonScripts>(File.ReadAllText(JsonPath));
    }

    void WriteLitJson(SaveJsonScripts json)
    {
        File.WriteAllText(JsonPath, JsonMapper.ToJson(json));
    }

    /// <summary>
    /// Writes one of the save's numbers.
    /// </summary>
    public void SaveDateToLitJson(JsonDateNameEnum name, int value)
    {
        SaveJsonScripts json = ReadLitJson();
        switch (name)
        {
            case JsonDateNameEnum.ForceLevel: json.ForceLevel = value; break;
            case JsonDateNameEnum.SpeedLevel: json.SpeedLevel = value; break;
            case JsonDateNameEnum.ElasticityLevel: json.ElasticityLevel = value; break;
            case JsonDateNameEnum.GoldNum: json.GoldNum = value; break;
            case JsonDateNameEnum.Level: json.Level = value; break;
            case JsonDateNameEnum.OFFLine: json.OFFLine = value; break;
            case JsonDateNameEnum.RedPackge: json.RedPackge = value; break;
            default: return;
        }
        WriteLitJson(json);
    }

    /// <summary>
    /// Replaces the task array arr with num entries, with the ids 1..num that the tables use;
    /// entry i starts at the progress ints[i] + doubles[i].
    /// </summary>
    public void SaveDateToLitJson(int num, int[] ints, JsonDateNameEnum arr, double[] doubles)
    {
        SaveJsonScripts json = ReadLitJson();
        if (arr == JsonDateNameEnum.evelyDayArr)
        {
            json.evelyDayArr = new EveryDayTaskClass[num];
            for (int i = 0; i < num; i++)
            {
                json.evelyDayArr[i] = new EveryDayTaskClass { id = i + 1, progress = ints[i] + doubles[i] };
            }
        }
        else if (arr == JsonDateNameEnum.lineArr)
        {
            json.lineArr = new LineTaskClass[num];
            for (int i = 0; i < num; i++)
            {
                json.lineArr[i] = new LineTaskClass { id = i + 1, progress = ints[i] + doubles[i] };
            }
        }
        else
        {
            return;
        }
        WriteLitJson(json);
    }

    /// <summary>
    /// Writes the progress of the task with this id in the task array arr.
    /// </summary>
    public void SaveDateToLitJson(JsonDateNameEnum arr, int id, TaskDataEnum data, double value)
    {
        SaveJsonScripts json = ReadLitJson();
        if (arr == JsonDateNameEnum.evelyDayArr)
        {
            foreach (EveryDayTaskClass task in json.evelyDayArr)
            {
                if (task.id == id) task.progress = value;
            }
        }
        else if (arr == JsonDateNameEnum.lineArr)
        {
            foreach (LineTaskClass task in json.lineArr)
            {
                if (task.id == id) task.progress = value;
            }
        }
        WriteLitJson(json);
    }
}

/*
 * Reads the LineTaskDate, DailyTask and Words CSV files from StreamingAssets into memory, then
 * turns a loaded table into a dictionary of row objects keyed by id. init must run before getData,
 * since getData reads the text that init caches.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class LoadStaticData {

    //------------------------------------------------
    private Dictionary<string, string> csvDict;
    public void init()
    {
        csvDict = new Dictionary<string, string>();     

        readCSV("LineTaskDate", "LineTaskDate");
        readCSV("DailyTask", "DailyTask");
        readCSV("Words", "Words");
    }


    private string LoadTextData(string url) {
        using WWW www = new WWW(url);
        while (!www.isDone) {};
        return www.text;
    }
   
    private void readCSV(string url,string name)
    {
        url = Application.streamingAssetsPath + "/Csv/" + url + ".csv";
        string csv = LoadTextData(url);
        csvDict.Add(name, csv);
    }
   
    public void getData<T>(Dictionary<int,T> dict,string csvName) where T:IReader,new()
    {

        UnityEngine.Debug.Log(csvName);

        //做整理
        string[] rows = csvDict[csvName].Replace("\n", "").Split('\r');

        //得到表头 得到对应的表头名称
        string[] header = rows[1].Split(',');
        //-------------------计时--------------------
        Stopwatch sw = new Stopwatch();
        sw.Start();
        //从s长度 遍历i
        for (int i = 2; i < rows.Length-1; i++)
        {

            //每行等于对应数据的值
            string[] cells = rows[i].Split(',');
            T t = new T();
            for (int j = 0; j < header.Length; j++)
            {
                string propName = header[j].Split('|')[0];
                t[propName] = cells[j];
            }

            // A repeated id makes Dictionary.Add throw.
            dict.Add(int.Parse(cells[0]),t);
        }
        sw.Stop();
    }



}
public interface IReader
{
    string this[string a]{set;}

}

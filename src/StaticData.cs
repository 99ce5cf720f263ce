/*
 * Holds the parsed CSV tables, keyed by row id, in a single static instance. Start builds it only
 * on the first call, filling the line-task, daily-task and words tables from the loader, whose
 * init must already have run. Later calls keep the first tables and ignore the new loader.
 */
using System.Collections.Generic;


public class StaticData {

    private LoadStaticData readCsv;
    /// <summary> 单例对象 </summary>
    public static StaticData Ins = null;

   //任务Dict
   public Dictionary<int, LinetaskdateDataAuto> LinetaskdateDataAutoDate = null;

   public Dictionary<int, DailytaskDataAuto> DailytaskDataAutoData = null;

   public Dictionary<int, WordsDataAuto> WordsDataAutoData = null;

   public static void Start(LoadStaticData read)
    {
        if(Ins == null)
        {
            Ins = new StaticData();
            Ins.readCsv = read;
            Ins.init();
        }
    }
    public  void init()
    {
        LinetaskdateDataAutoDate = new Dictionary<int, LinetaskdateDataAuto>();
        readCsv.getData<LinetaskdateDataAuto>(LinetaskdateDataAutoDate, "LineTaskDate");
        DailytaskDataAutoData = new Dictionary<int, DailytaskDataAuto>();
        readCsv.getData<DailytaskDataAuto>(DailytaskDataAutoData, "DailyTask");
        WordsDataAutoData = new Dictionary<int, WordsDataAuto>();
        readCsv.getData<WordsDataAuto>(WordsDataAutoData, "Words");
    }
}

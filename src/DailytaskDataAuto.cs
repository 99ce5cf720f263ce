/*
 * Holds one DailyTask CSV row; LoadStaticData sets each field by column name through the string
 * indexer.
 */
using UnityEngine;

public class DailytaskDataAuto : IReader
{
    public int id;  // int 
	public int level;  // int 
	public int gold;  // int 
	public int picktype;  // int 
	public int tasktype;  // int 
  public string this[string a]
    {
        set
        {
            // Unknown column names are ignored, and non-numeric values make int.Parse throw.
            switch (a)
            {
				case "id":id = int.Parse(value);break;
				case "level":level = int.Parse(value);break;
				case "gold":gold = int.Parse(value);break;
				case "picktype":picktype = int.Parse(value);break;
				case "tasktype":tasktype = int.Parse(value);break;
            }
        }
    }
}

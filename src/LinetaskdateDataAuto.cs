/*
 * Holds one LineTaskDate CSV row, filled by column name; other names are ignored, and non-numeric
 * values make int.Parse throw.
 */
using UnityEngine;

public class LinetaskdateDataAuto : IReader
{
    public int id;  // int 
	public int level;  // int 
	public int glod;  // int 
  public string this[string a]
    {
        set
        {
            switch (a)
            {
				case "id":id = int.Parse(value);break;
				case "level":level = int.Parse(value);break;
				case "glod":glod = int.Parse(value);break;
            }
        }
    }
}

/*
 * Holds one Words CSV row, filled by column name: word keeps the raw text, the other columns are
 * parsed as integers, and unknown names are ignored.
 */
using UnityEngine;

public class WordsDataAuto : IReader
{
    public int id;  // int 
	public int first;  // int 
	public int second;  // int 
	public string word;  // string 
	public int dir;  // int 
  public string this[string a]
    {
        set
        {
            switch (a)
            {
				case "id":id = int.Parse(value);break;
				case "first":first = int.Parse(value);break;
				case "second":second = int.Parse(value);break;
				case "word":word = value ;break;
				case "dir":dir = int.Parse(value);break;
            }
        }
    }
}

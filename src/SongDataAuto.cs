using UnityEngine;

/// <summary>
/// Row type with the same CSV column layout. It is not loaded by StaticData.
/// </summary>
public class SongDataAuto : IReader
{
    public int id;  // int 题目id
	public string Url;  // string 歌曲链接
	public string Answer1;  // string 正确答案地址
	public string Answer2;  // string 错误答案地址
	public string Answer3;  // string 错误答案地址
	public int Answer;  // int 正确答案
	public string Truth;  // string 正确答案解析
  /// <summary>
  /// Unknown columns are ignored. id and Answer must be integers.
  /// </summary>
  public string this[string a]
    {
        set
        {
            switch (a)
            {
				case "id":id = int.Parse(value);break;
				case "Url":Url = value ;break;
				case "Answer1":Answer1 = value ;break;
				case "Answer2":Answer2 = value ;break;
				case "Answer3":Answer3 = value ;break;
				case "Answer":Answer = int.Parse(value);break;
				case "Truth":Truth = value ;break;
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// One background cell; word is null when the cell is empty.
/// </summary>
public class GridBG : MonoBehaviour
{
    public int index;
    public Word word;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

/// <summary>
/// Draggable tile: index is its current cell, id its character, or -1 for an empty cell.
/// </summary>
public class Word : MonoBehaviour
{
    public int index;
    public int id;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

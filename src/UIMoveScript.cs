using UnityEngine;

/// <summary>
/// On GameSceneCanvas: takes the home panels off the screen when a kick starts, so they do not
/// cover the field; the game scene is loaded again after the kick, which brings them back.
/// </summary>
public class UIMoveScript : MonoBehaviour
{
    /// <summary>
    /// 踢球时移开的面板: the attribute panel and the tab bar at the bottom of the screen.
    /// </summary>
    string[] movePanel_Arr = { "AttributeLevelBG", "GameButControllBGImage" };

    public void MoveUI()
    {
        for (int i = 0; i < movePanel_Arr.Length; i++)
        {
            transform.Find(movePanel_Arr[i]).gameObject.SetActive(false);
        }
    }
}

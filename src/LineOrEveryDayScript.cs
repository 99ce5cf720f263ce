/*
 * Switches the task page between line tasks and daily tasks and rebuilds the scrolled list of
 * rows. Start finds the list content under TaskPageCanvas(Clone), wires both tab buttons and shows
 * daily tasks first. Each tab resets the scroll, leaves only the other tab's button visible,
 * stores the kind in _king and calls CreatTaskList. AccomplishRedPackgeScript also calls
 * CreatTaskList after a claim to redraw the current kind.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineOrEveryDayScript : MonoBehaviour
{
    private RedTaskData readTask;
    private Transform lineButton_obj;
    private Transform evelyDayButton_obj;
    private Button line_But;
    private Button evelyDay_But;
    private Transform contentTaskShowListBG;
    /// <summary>
    /// Kind of the current list; CreatTaskList reads it, so an outside call redraws whichever tab
    /// is showing.
    /// </summary>
    private TaskKingEnum _king;
    void Start()
    {
        readTask = new RedTaskData();
        contentTaskShowListBG = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/Scroll View/Viewport/Content");
        //按钮控制
        lineButton_obj = transform.Find("LineTaskBut");
        evelyDayButton_obj = transform.Find("EveryDayTaskBut");
        line_But = lineButton_obj.GetComponent<Button>();
        evelyDay_But = evelyDayButton_obj.GetComponent<Button>();
        line_But.onClick.AddListener(ShowLineTask);
        evelyDay_But.onClick.AddListener(ShowEvelyDayTask);
        // Daily tasks show by default; the line button switches to line tasks.
        ShowEvelyDayTask();//默认显示每日任务
    }
    //显示初始任务
    private void ShowLineTask()
    {
        Vector3 contentPos = contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition;
        // Setting y to 0 brings the list back to its top when switching tabs.
        contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition = new Vector3(contentPos.x, 0, contentPos.z);
        // The button for the tab being shown is hidden, leaving only the one that switches away.
        MyToolsScript.Instance.GameObjectShowOrHide(false, lineButton_obj.gameObject);
        MyToolsScript.Instance.GameObjectShowOrHide(true, evelyDayButton_obj.gameObject);
        _king = TaskKingEnum.LinTask;
        CreatTaskList();
    }
    //显示每日任务
    private void ShowEvelyDayTask()
    {
        Vector3 contentPos = contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition;
        contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition = new Vector3(contentPos.x, 0, contentPos.z);
        MyToolsScript.Instance.GameObjectShowOrHide(true, lineButton_obj.gameObject);
        MyToolsScript.Instance.GameObjectShowOrHide(false, evelyDayButton_obj.gameObject);
        _king = TaskKingEnum.EveryDayTask;
        CreatTaskList();
    }
    public void CreatTaskList()
    {
        if (contentTaskShowListBG.childCount != 0)
        {
            // Destroy waits until the frame ends, so childCount does not shrink during the loop
            // and every old row is removed.
            for (int i = 0; i < contentTaskShowListBG.childCount; i++)
            {
                Destroy(contentTaskShowListBG.GetChild(i).gameObject);
            }
        }
        if (_king == TaskKingEnum.LinTask)
        {
            // The row count follows the table size, and the id for row i comes from ReadTaskID,
            // which is called again on each pass.
            for (int i = 0; i < StaticData.Ins.LinetaskdateDataAutoDate.Count; i++)
            {               
                GameObject LineTaskBG = Instantiate(Resources.Load<GameObject>("UI/Task/TaskBGImage"), contentTaskShowListBG);
                int taskID = readTask.ReadTaskID(_king)[i];
                LineTaskBG.GetComponent<TaskIDScript>().ID = taskID;
                LineTaskBG.GetComponent<TaskIDScript>().taskKing = JsonDateNameEnum.lineArr;
            }
        }
        else
        {
            for (int i = 0; i < StaticData.Ins.DailytaskDataAutoData.Count; i++)
            {
                // Daily rows use the larger prefab, and the kind is stored so the row's buttons
                // can route by it.
                GameObject LineTaskBG = Instantiate(Resources.Load<GameObject>("UI/Task/TaskBGImageBig"), contentTaskShowListBG);
                int taskID = readTask.ReadTaskID(_king)[i];
                LineTaskBG.GetComponent<TaskIDScript>().taskKing = JsonDateNameEnum.evelyDayArr;
                LineTaskBG.GetComponent<TaskIDScript>().ID = taskID;            
            }
        }
    }
}

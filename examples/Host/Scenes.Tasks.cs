/*
 * Registers the task page, the two task-row prefabs, two reward popups and the sign-in page.
 * Unlike most page roots in Scenes, these roots get no Canvas component. Many objects here are
 * created only by name and place, without being assigned to any field, so their names and parent
 * chains are what ties them to the scripts attached here and have to stay as built. TaskRow builds
 * both row prefabs, which differ only in the root's name.
 */
using UnityEngine;
using UnityEngine.UI;

// The task page, its rows and popups, and the sign-in page: only what their scripts look up.
public static partial class Scenes
{
    static partial void RegisterTasks()
    {
        StandIn.RegisterPrefab("UI/UIPage/TaskPageCanvas", () =>
        {
            GameObject root = Obj("TaskPageCanvas");
            // The page chain is TaskPageCanvas/TaskHomePage/TaskBGImage; the task rows' root is
            // also named TaskBGImage, so a path such as "TaskHomePage/TaskBGImage" tells the
            // page's object apart.
            Transform bg = Obj("TaskBGImage", Obj("TaskHomePage", root.transform).transform).transform;
            Obj("Content", Obj("Viewport", Obj("Scroll View", bg).transform).transform);
            // LineOrEveryDayScript sits on ButBGImage, the parent of the two tab buttons.
            Transform buts = Obj("ButBGImage", bg, typeof(LineOrEveryDayScript)).transform;
            Btn("LineTaskBut", buts);
            Btn("EveryDayTaskBut", buts);
            return root;
        });
        StandIn.RegisterPrefab("UI/Task/TaskBGImage", () => TaskRow("TaskBGImage"));
        StandIn.RegisterPrefab("UI/Task/TaskBGImageBig", () => TaskRow("TaskBGImageBig"));
        StandIn.RegisterPrefab("UI/Task/ShowEveryTaskGetAwardSinginPage", () =>
        {
            GameObject root = Obj("ShowEveryTaskGetAwardSinginPage");
            EveryDayTaskGetAwardKing page = root.AddComponent<EveryDayTaskGetAwardKing>();
            page.showMoney_Text = Txt("ShowMoneyText", root.transform);
            page.redNumber_Text = Txt("RedNumberText", root.transform);
            page.getAward_Button = Btn("GetAwardBut", root.transform);
            page.cloaseGame = Btn("CloseBut", root.transform);
            return root;
        });
        StandIn.RegisterPrefab("UI/UIPage/CongratulationPackge", () =>
        {
            GameObject root = Obj("CongratulationPackge");
            // AccomplishRedPackgeScript is attached before AwardNumberText and the two buttons are
            // created.
            root.AddComponent<AccomplishRedPackgeScript>().showMoney_Text = Txt("ShowMoneyText", root.transform);
            Txt("AwardNumberText", root.transform);
            Btn("NextButton", root.transform);
            Btn("DoubleAwardGetBut", root.transform);
            return root;
        });
        StandIn.RegisterPrefab("UI/UIPage/SinginCanvas", () =>
        {
            GameObject root = Obj("SinginCanvas");
            Transform singin = Obj("SinginBGImage", root.transform).transform;
            // CreatSingInScript is added together with SingInBG, before its seven children Day1 to
            // Day7, each with a DayText and a SignedImage.
            Transform days = Obj("SingInBG", singin, typeof(CreatSingInScript)).transform;
            for (int i = 1; i <= 7; i++)
            {
                Transform day = Obj("Day" + i, days).transform;
                Txt("DayText", day);
                Img("SignedImage", day);
            }
            Btn("SingInBut", singin).gameObject.AddComponent<SingInbutScript>();
            Btn("BackBut", root.transform).gameObject.AddComponent<BackShowShuoMingGetMoney>();
            // OnLineGetButScript is likewise attached before CountText and GetAwardBut exist under
            // it.
            Transform online = Obj("OnLineAwardShow", Obj("OnLineBGImage", root.transform).transform, typeof(OnLineGetButScript)).transform;
            Txt("CountText", online);
            Btn("GetAwardBut", online);
            return root;
        });
    }

    /// <summary>
    /// A task row: the name, reward and progress texts, the go and claim buttons (ButtonBG holds
    /// the ad task's cooldown) and the claimed mark.
    /// </summary>
    static GameObject TaskRow(string name)
    {
        GameObject row = Obj(name, null, typeof(TaskIDScript));
        Txt("TaskNameText", row.transform);
        Txt("AwardText", row.transform);
        Txt("ProgressText", row.transform);
        Transform buts = Obj("ButBG", row.transform).transform;
        Btn("GoBut", buts).gameObject.AddComponent<GoAccomplishTaskScript>();
        Button getBut = Btn("GetAwardBut", buts);
        getBut.gameObject.AddComponent<GetTaskAwardButScript>();
        // DownTimeText sits under ButtonBG inside GetAwardBut, beside the Text child that Btn
        // already gave the button.
        Txt("DownTimeText", Img("ButtonBG", getBut.transform).transform);
        Img("FinishImage", buts);
        return row;
    }
}

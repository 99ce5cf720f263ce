/*
 * Registers four prefab builders: an award popup, a level reward popup with a video button and a
 * claim button, the attribute upgrade panel and the download task page. Each builder makes a root
 * and puts the page's scripts on it or on one child. It wires the script fields to the texts,
 * buttons and images it creates, and loads the sprites those fields take from Resources by path.
 */
using UnityEngine;
using UnityEngine.UI;

// The prefabs of the rewarded videos' area: the award popup, the level reward popup, the attribute
// panel and the download task page, with what their scripts look up.
public static partial class Scenes
{
    static partial void RegisterVideo()
    {
        StandIn.RegisterPrefab("UI/Task/ShowGetAwardSinginPage", () =>
        {
            // The Canvas and ShowGetAwardScript are both added at creation, before AwardNumberText
            // and CloseButton exist.
            GameObject page = Obj("ShowGetAwardSinginPage", null, typeof(Canvas), typeof(ShowGetAwardScript));
            Txt("AwardNumberText", page.transform);
            Btn("CloseButton", page.transform);
            return page;
        });

        StandIn.RegisterPrefab("UI/UIPage/ClearingWinRedPackageCanvas", () =>
        {
            GameObject page = Obj("ClearingWinRedPackageCanvas", null, typeof(Canvas));
            RedPackageAwardScript award = page.AddComponent<RedPackageAwardScript>();
            DelayAD delay = page.AddComponent<DelayAD>();
            Txt("NumberText", Obj("ShowText", page.transform).transform);
            Button video = Btn("LookVideoGetAwardGetBut", page.transform);
            // DelayAD gets this claim button as bottomBtn and the video button as topBtn; "click
            // 下方关闭" targets this button by that name.
            Button claim = Btn("下方关闭", page.transform);
            award.showMoney_Text = Txt("showMoney_Text", page.transform);
            award.level_Text = Txt("level_Text", page.transform);
            award.progress = Img("progress", page.transform);
            award.truth = Obj("truth", page.transform);
            // The five multiplier sprites are loaded from top-level Resources paths, not from
            // under UI/.
            award.twoGetAward_Sprite = Resources.Load<Sprite>("twoGetAward");
            award.threeGetAward_Sprite = Resources.Load<Sprite>("threeGetAward");
            award.SiexAwardGetBut_Sprite = Resources.Load<Sprite>("SiexAwardGetBut");
            award.EnghtAwardGetBut_Sprite = Resources.Load<Sprite>("EnghtAwardGetBut");
            award.TenGetAward_Sprite = Resources.Load<Sprite>("TenGetAward");
            delay.bottomBtn = claim.gameObject;
            delay.topBtn = video.gameObject;
            return page;
        });

        StandIn.RegisterPrefab("UI/GameSceneUI/ShowAttributImage", () =>
        {
            GameObject panel = Obj("ShowAttributImage", null, typeof(KingAttriScript));
            UpAttributeScript up = panel.AddComponent<UpAttributeScript>();
            up.lookVB = Resources.Load<Sprite>("lookVB");
            up.huiB = Resources.Load<Sprite>("huiB");
            // GoldUpLevelNumText is a second text under UpLevelBut, beside the Text that Btn made.
            Txt("GoldUpLevelNumText", Btn("UpLevelBut", panel.transform).transform);
            Txt("ShowLevelText", panel.transform);
            Txt("Text", panel.transform);
            return panel;
        });

        StandIn.RegisterPrefab("LoadingAppCanvas", () =>
        {
            GameObject canvas = Obj("LoadingAppCanvas", null, typeof(Canvas));
            GameObject page = Obj("LoadingTaskPage", canvas.transform);
            Loading_TaskPage_Script task = page.AddComponent<Loading_TaskPage_Script>();
            task.startLoading_Button = Btn("StartLoadingButton", page.transform);
            task.back_Button = Btn("BackButton", page.transform);
            task.showNum = Txt("ShowNumText", page.transform);
            task.StarUI = Resources.Load<Sprite>("StarUI");
            task.GetAward = Resources.Load<Sprite>("GetAward");
            // The builder returns the canvas, so the loaded root is LoadingAppCanvas and the
            // script lives one level down on LoadingTaskPage.
            return canvas;
        });
    }
}

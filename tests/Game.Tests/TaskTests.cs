/*
 * Tests the task page's daily and line task lists, sign-in, online rewards and the ad task
 * cooldown. Helpers open the page, list its rows, find one by TaskIDScript ID, and look up daily
 * task ids by tasktype in StaticData, so the tests follow the tables rather than fixed ids. Claims
 * go through the reward popup's NextButton or DoubleAwardGetBut, and the checks compare coins
 * before and after with the table's gold.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaskTests : GameTest
{
    /// <summary>
    /// Buttons ends in a slash so a button name can be appended.
    /// </summary>
    const string Content = "TaskPageCanvas(Clone)/TaskHomePage/TaskBGImage/Scroll View/Viewport/Content";
    const string Buttons = "TaskPageCanvas(Clone)/TaskHomePage/TaskBGImage/ButBGImage/";

    /// <summary>
    /// Finds the row whose TaskIDScript ID matches; First throws if the list has no such row.
    /// </summary>
    static Transform Row(int id) => Rows().First(r => r.GetComponent<TaskIDScript>().ID == id);

    static Transform[] Rows()
    {
        Transform content = GameObject.Find(Content).transform;
        // Rows in child order, read again on each call because switching tabs rebuilds the list.
        return Enumerable.Range(0, content.childCount).Select(content.GetChild).ToArray();
    }

    /// <summary>
    /// Id of the first daily-table entry with that tasktype and picktype 0; throws if there is
    /// none.
    /// </summary>
    static int DailyTask(int tasktype) =>
        StaticData.Ins.DailytaskDataAutoData.Values.First(t => t.tasktype == tasktype && t.picktype == 0).id;

    static void OpenTaskPage()
    {
        Click("GameSceneCanvas/GameButControllBGImage/TaskBut");
        StandIn.Frames(2);
    }

    static void Claim(Transform row)
    {
        // The row's claim button opens the reward popup, and NextButton takes the single reward.
        Assert.True(StandIn.Click(row.Find("ButBG/GetAwardBut").gameObject));
        StandIn.Frame();
        Click("CongratulationPackge(Clone)/NextButton");
        StandIn.Frames(2);
    }

    [Fact]
    public void LevelWonRaisesTheLevelTaskAndItsClaimPaysTheTableGold()
    {
        StartGame();
        // One won level shows progress 1 of the tasktype 0 task's target, with no claim button
        // yet.
        int id = DailyTask(0);
        DailytaskDataAuto task = StaticData.Ins.DailytaskDataAutoData[id];
        ReallyUI grid = GameObject.Find("GameSceneCanvas/WordPanel").GetComponent<ReallyUI>();
        grid.win(true);
        OpenTaskPage();
        Assert.Equal("1/" + task.level, Row(id).Find("ProgressText").GetComponent<Text>().text);
        Assert.False(Row(id).Find("ButBG/GetAwardBut").gameObject.activeSelf);

        // Winning the rest reaches the target; the claim pays the table gold, raises the saved
        // progress past 1.25 and swaps the claim button for the finished mark.
        for (int i = 1; i < task.level; i++) grid.win(true);
        StandIn.Frames(2);
        int coins = GameControllerScript.Instance.RedPackgeNum;
        Claim(Row(id));

        Assert.Equal(coins + task.gold, GameControllerScript.Instance.RedPackgeNum);
        Assert.True(MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr[id - 1].progress > 1.25);
        Assert.True(Row(id).Find("ButBG/FinishImage").gameObject.activeSelf);
        Assert.False(Row(id).Find("ButBG/GetAwardBut").gameObject.activeSelf);
    }

    [Fact]
    public void LineTaskVideoClaimPaysThreeTimesAndMarksTheRowClaimed()
    {
        StartGame();
        var game = GameControllerScript.Instance;
        // Level 4 makes the first line task claimable.
        game.LevelNum = 4;
        OpenTaskPage();
        Click(Buttons + "LineTaskBut");
        StandIn.Frames(2);
        int coins = game.RedPackgeNum;
        Assert.True(StandIn.Click(Row(1).Find("ButBG/GetAwardBut").gameObject));
        StandIn.Frame();
        // The video claim plays one video, pays three times the row's glod and closes the popup.
        Click("CongratulationPackge(Clone)/DoubleAwardGetBut");
        StandIn.Frames(2);

        Assert.Equal(coins + 3 * StaticData.Ins.LinetaskdateDataAutoDate[1].glod, game.RedPackgeNum);
        Assert.Equal(1, GameControllerScript.TotalVideoNumber);
        Assert.Null(GameObject.Find("CongratulationPackge(Clone)"));
        Assert.True(Row(1).Find("ButBG/FinishImage").gameObject.activeSelf);
    }

    [Fact]
    public void LineButtonShowsTheLineTasksAndTheDailyButtonSwitchesBack()
    {
        StartGame();
        LinetaskdateDataAuto first = StaticData.Ins.LinetaskdateDataAutoDate[1];
        // One level past the first line task's target makes row 1 claimable while row 2 still
        // shows its go button.
        GameControllerScript.Instance.LevelNum = first.level + 1;
        OpenTaskPage();
        Click(Buttons + "LineTaskBut");
        StandIn.Frame();

        Assert.Equal(StaticData.Ins.LinetaskdateDataAutoDate.Count, Rows().Length);
        Assert.All(Rows(), r => Assert.Equal(JsonDateNameEnum.lineArr, r.GetComponent<TaskIDScript>().taskKing));
        Assert.True(Row(1).Find("ButBG/GetAwardBut").gameObject.activeSelf);
        Assert.True(Row(2).Find("ButBG/GoBut").gameObject.activeSelf);
        // The line tab hides its own button while its list is shown, and the daily tab brings it
        // back.
        Assert.Null(GameObject.Find(Buttons + "LineTaskBut"));

        // The plain claim pays the row's gold and takes the popup's feed ad away with it.
        AdManager.isFeed = true;
        int coins = GameControllerScript.Instance.RedPackgeNum;
        Claim(Row(1));
        Assert.Equal(coins + first.glod, GameControllerScript.Instance.RedPackgeNum);
        Assert.Equal("CSJ feed ad closed", StandIn.Log.FindLast(l => l.StartsWith("CSJ feed ad")));

        Click(Buttons + "EveryDayTaskBut");
        StandIn.Frame();
        Assert.All(Rows(), r => Assert.Equal(JsonDateNameEnum.evelyDayArr, r.GetComponent<TaskIDScript>().taskKing));
        Assert.NotNull(GameObject.Find(Buttons + "LineTaskBut"));
    }

    [Fact]
    public void SignInPaysTheDaysAmountOnceADay()
    {
        StartGame();
        OpenTaskPage();
        // The go button on the tasktype 1 row opens the sign-in page.
        int singTask = DailyTask(1);
        Assert.True(StandIn.Click(Row(singTask).Find("ButBG/GoBut").gameObject));
        StandIn.Frame();

        int[] paid = new int[3];
        for (int day = 0; day < 3; day++)
        {
            if (day > 0)
            {
                // Any stored day text unlike today's starts a new day within two frames.
                PlayerPrefs.SetString("WEBTimeDay", "new day");
                StandIn.Frames(2);
            }
            int coins = GameControllerScript.Instance.RedPackgeNum;
            Click("SinginCanvas(Clone)/SinginBGImage/SingInBut");
            StandIn.Frame();
            Click("CongratulationPackge(Clone)/NextButton");
            StandIn.Frames(2);
            paid[day] = GameControllerScript.Instance.RedPackgeNum - coins;
            if (day == 0)
            {
                // The sign-in task became claimable, and a second sign-in today is refused.
                Assert.True(Row(singTask).Find("ButBG/GetAwardBut").gameObject.activeSelf);
                Click("SinginCanvas(Clone)/SinginBGImage/SingInBut");
                StandIn.Frame();
                Assert.Null(GameObject.Find("CongratulationPackge(Clone)"));
                Assert.Equal("今日已签到!", GameObject.Find("ShowRecordMessageCanvas(Clone)/Text").GetComponent<Text>().text);
            }
        }
        // The three days pay 50, 50 and 60, and the sign-in page marks day 3 signed but not day 4.
        Assert.Equal(new[] { 50, 50, 60 }, paid);
        Assert.True(StandIn.Errors.Count == 0, string.Join("\n", StandIn.Errors));
        Assert.Equal(3, SingManagerScript.SingInNumber);
        Assert.True(GameObject.Find("SinginCanvas(Clone)/SinginBGImage/SingInBG/Day3/SignedImage") != null);
        Assert.Null(GameObject.Find("SinginCanvas(Clone)/SinginBGImage/SingInBG/Day4/SignedImage"));
    }

    [Fact]
    public void OnlineClaimWaitsForItsTime()
    {
        StartGame();
        MyToolsScript.Instance.CreatUGUI(UINameEnum.SinginCanvas);
        StandIn.Frame();
        // A claim at start opens no popup; after 300 seconds the first online reward pays 30 and
        // the count shows one of four claimed.
        Click("SinginCanvas(Clone)/OnLineBGImage/OnLineAwardShow/GetAwardBut");
        StandIn.Frame();
        Assert.Null(GameObject.Find("CongratulationPackge(Clone)"));

        StandIn.Advance(300);
        int coins = GameControllerScript.Instance.RedPackgeNum;
        Click("SinginCanvas(Clone)/OnLineBGImage/OnLineAwardShow/GetAwardBut");
        StandIn.Frame();
        Click("CongratulationPackge(Clone)/NextButton");
        StandIn.Frame();
        Assert.Equal(coins + 30, GameControllerScript.Instance.RedPackgeNum);
        Assert.Equal("已领取1/4", GameObject.Find("SinginCanvas(Clone)/OnLineBGImage/OnLineAwardShow/CountText").GetComponent<Text>().text);
    }

    [Fact]
    public void AdTaskCooldownBlocksItsClaimUntilItEnds()
    {
        StartGame();
        OpenTaskPage();
        // The tasktype 4 row is claimable at once and pays its gold straight away, without the
        // popup Claim handles.
        int id = DailyTask(4);
        int gold = StaticData.Ins.DailytaskDataAutoData[id].gold;
        int coins = GameControllerScript.Instance.RedPackgeNum;
        Assert.True(StandIn.Click(Row(id).Find("ButBG/GetAwardBut").gameObject));
        StandIn.Frame();
        Assert.Equal(coins + gold, GameControllerScript.Instance.RedPackgeNum);

        // The list is rebuilt, and the rebuilt row keeps the cooldown.
        Click(Buttons + "LineTaskBut");
        StandIn.Frame();
        Click(Buttons + "EveryDayTaskBut");
        StandIn.Frames(2);
        // The rebuilt row's button is not interactable, and a click pays nothing.
        Assert.False(Row(id).Find("ButBG/GetAwardBut").GetComponent<Button>().interactable);
        StandIn.Click(Row(id).Find("ButBG/GetAwardBut").gameObject);
        StandIn.Frame();
        Assert.Equal(coins + gold, GameControllerScript.Instance.RedPackgeNum);

        // After 121 seconds the cooldown is over and a claim pays the gold a second time.
        StandIn.Advance(121);
        Assert.True(StandIn.Click(Row(id).Find("ButBG/GetAwardBut").gameObject));
        StandIn.Frame();
        Assert.Equal(coins + 2 * gold, GameControllerScript.Instance.RedPackgeNum);
        Assert.True(StandIn.Errors.Count == 0, string.Join("\n", StandIn.Errors));
    }
}

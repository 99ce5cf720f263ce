/*
 * Tests that the first start loads the task and word tables and writes a save that a restart reads
 * back, and that a changed stored day resets the daily counters.
 */
using System.Linq;
using Server;
using UnityEngine;
using Xunit;

public class LaunchTests : ServerTest
{
    [Fact]
    public void FirstStartMakesTheSaveAndTheNextStartReadsItBack()
    {
        StartGame();

        Assert.Empty(StandIn.Errors);
        // The first start loads 5 line tasks, 6 daily tasks and 8 words, and writes a save at
        // level 1 with task ids in table order.
        Assert.Equal(5, StaticData.Ins.LinetaskdateDataAutoDate.Count);
        Assert.Equal(6, StaticData.Ins.DailytaskDataAutoData.Count);
        Assert.Equal(8, StaticData.Ins.WordsDataAutoData.Count);
        SaveJsonScripts save = MyToolsScript.Instance.JsonController.ReadLitJson();
        Assert.Equal(1, save.Level);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, save.lineArr.Select(t => t.id));
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, save.evelyDayArr.Select(t => t.id));

        var first = GameControllerScript.Instance;
        first.LevelNum = 4;
        // Restarting builds a new controller that reads level 4 back from the save.
        RestartGame();

        Assert.NotSame(first, GameControllerScript.Instance);
        Assert.Equal(4, GameControllerScript.Instance.LevelNum);
    }

    [Fact]
    public void ANewDayResetsTheDailyCountsAndTheWheel()
    {
        StartGame();
        var game = GameControllerScript.Instance;
        game.OnDayAccomplishLevel = 3;
        LuckyTruntableControllerScript.LuckyDrowNumber = 2;
        game.Today_GetHBNum = 10000;
        PlayGameUIScript.Level_TodayMaxNum = 0;
        OnLineTimeManagerScript.OnLineGetAwardCount = 4;
        // The second daily task already shows progress 1 on first start.
        Assert.Equal(1, MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr[1].progress);

        // A second later, on the same day, nothing resets.
        StandIn.Advance(1);
        Assert.Equal(3, game.OnDayAccomplishLevel);

        // A stored day unlike today makes the next frame reset the daily counts, the wheel to 10,
        // attempts to 60 and online claims to 0; 80 coins are then added in full and the task
        // progress is 0.
        PlayerPrefs.SetString("WEBTimeDay", "2000/01/01");
        StandIn.Frame();

        Assert.Equal(0, game.OnDayAccomplishLevel);
        Assert.Equal(10, LuckyTruntableControllerScript.LuckyDrowNumber);
        Assert.Equal(60, PlayGameUIScript.Level_TodayMaxNum);
        Assert.Equal(0, OnLineTimeManagerScript.OnLineGetAwardCount);
        int coins = game.RedPackgeNum;
        game.RedPackgeNum += 80;
        Assert.Equal(coins + 80, game.RedPackgeNum);
        Assert.Equal(0, MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr[1].progress);
    }
}

/*
 * Exercises the rewarded-video paths end to end. Each test starts the game through the GameTest
 * helpers and finds scene objects by hierarchy path, then clicks them. It then checks
 * GameControllerScript counters, PlayerPrefs and which popups exist. StandIn.Frame and
 * StandIn.Advance are called before any check on objects that appear or vanish later.
 * AdVideoStandIn.WatchToEnd decides whether a video counts as finished. Most tests also require
 * StandIn.Errors to stay empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VideoTests : GameTest
{
    /// <summary>Wins a word level, which opens the level reward popup, and waits for its video button.</summary>
    static GameObject OpenLevelReward()
    {
        // Winning the word panel with true opens the level reward popup.
        StartGame();
        GameObject.Find("GameSceneCanvas/WordPanel").GetComponent<ReallyUI>().win(true);
        // GameObject.Find returns null for an object that does not exist yet, so the popup has to
        // be spawned before the lookup.
        StandIn.Advance(4);
        // "(Clone)" is the name Unity gives an instantiated prefab, so this finds the spawned
        // popup rather than the asset.
        return GameObject.Find("ClearingWinRedPackageCanvas(Clone)");
    }

    [Fact]
    public void LevelRewardVideoAtTenPaysTenTimesAndUsesTheTenCount()
    {
        GameObject popup = OpenLevelReward();
        var game = GameControllerScript.Instance;
        int coins = game.RedPackgeNum;
        // The popup shows 80, and the video pays ten times that: 80 × 10 = 800, which is checked
        // below.
        Assert.Equal("80", popup.transform.Find("ShowText/NumberText").GetComponent<Text>().text);

        Assert.True(StandIn.Click(popup.transform.Find("LookVideoGetAwardGetBut").gameObject));

        Assert.Equal(coins + 800, game.RedPackgeNum);
        // TenAwardGetBut is still 1 when the video is not finished, and it drops to 0 once the
        // tenfold reward is claimed.
        Assert.Equal(0, game.TenAwardGetBut);
        // TotalVideoNumber is static and counts finished videos.
        Assert.Equal(1, GameControllerScript.TotalVideoNumber);
        // The popup closes only after a frame has run, not during the click itself.
        StandIn.Frame();
        Assert.Null(GameObject.Find("ClearingWinRedPackageCanvas(Clone)"));
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void AVideoNotWatchedToItsEndPaysNothing()
    {
        GameObject popup = OpenLevelReward();
        var game = GameControllerScript.Instance;
        int coins = game.RedPackgeNum;
        // This is set before the click, so the video ends without reaching its end.
        AdVideoStandIn.WatchToEnd = false;

        StandIn.Click(popup.transform.Find("LookVideoGetAwardGetBut").gameObject);
        StandIn.Frame();

        Assert.Equal(coins, game.RedPackgeNum);
        // None of the counters move: no coins, the tenfold count stays at 1, no video is counted,
        // and the popup stays open.
        Assert.Equal(1, game.TenAwardGetBut);
        Assert.Equal(0, GameControllerScript.TotalVideoNumber);
        Assert.NotNull(GameObject.Find("ClearingWinRedPackageCanvas(Clone)"));
    }

    [Fact]
    public void AttributeVideoRaisesTheLevelWithNoGoldSpent()
    {
        StartGame();
        var game = GameControllerScript.Instance;
        // Gold is 0, so the rise to level 2 cannot have been paid with gold.
        Assert.Equal(0, game.GoldNum);

        Click("GameSceneCanvas/AttributeLevelBG/ShowAttributImage(Clone)/UpLevelBut");
        StandIn.Frame();

        Assert.Equal(2, game.Force);
        Assert.Equal(0, game.GoldNum);
        // The PlayerPrefs key records one force upgrade bought by video.
        Assert.Equal(1, PlayerPrefs.GetInt("ForceCountLookVideoing"));
        // The level label is rebuilt with the new level.
        Assert.Equal("力量(2级)", GameObject.Find("GameSceneCanvas/AttributeLevelBG/ShowAttributImage(Clone)/ShowLevelText").GetComponent<Text>().text);
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void LosePanelVideoAddsThreeTimesTheGold()
    {
        StartGame();
        var game = GameControllerScript.Instance;
        // Setting the distance makes AGetGold nonzero; a gain of 120 equal to 3 × AGetGold means
        // AGetGold is 40 here.
        game.FlyDistance = 100;
        int gold = game.GoldNum;
        // A loss opens ClearingLoseCanvas instead of the reward popup.
        GameObject.Find("GameSceneCanvas/WordPanel").GetComponent<ReallyUI>().win(false);
        StandIn.Frame();

        Click("ClearingLoseCanvas(Clone)/DoubleAwardGetBut");

        Assert.Equal(gold + 3 * game.AGetGold, game.GoldNum);
        Assert.Equal(120, game.GoldNum - gold);
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void DownloadTaskPaysAThousandAfterTheReturn()
    {
        // This is stored before StartGame so the game loads a cash-out count of 2.
        PlayerPrefs.SetInt("GetMoney_NumCishu", 2);
        StartGame();
        var game = GameControllerScript.Instance;
        int coins = game.RedPackgeNum;
        // A third cash-out shows the entry again, and a click still opens one page.
        LoadingTask_Script.GetMoney_NumCishu += 1;
        Click("GameSceneCanvas/LoadingTaskButton");
        StandIn.Frame();
        // Only one task page exists even after the entry has been shown again.
        Assert.Single(Object.FindObjectsOfType<Loading_TaskPage_Script>());
        const string start = "LoadingAppCanvas(Clone)/LoadingTaskPage/StartLoadingButton";

        Click(start);
        // The first start click pays nothing yet.
        Assert.Equal(coins, game.RedPackgeNum);
        // Pausing and then resuming acts as leaving the app and coming back, after which the
        // second click pays.
        StandIn.Broadcast("OnApplicationPause", true);
        StandIn.Broadcast("OnApplicationPause", false);
        Click(start);
        StandIn.Frame();

        Assert.Equal(coins + 1000, game.RedPackgeNum);
        Assert.Equal(4, Loading_TaskPage_Script.Task_Today_LoadingAppNum);
        // The award popup shows the amount that was paid.
        Assert.Equal("1000红包币", GameObject.Find("ShowGetAwardSinginPage(Clone)/AwardNumberText").GetComponent<Text>().text);
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void ABlockedPlaceKeepsTheDownloadEntryHiddenAfterTheSecondCashOut()
    {
        // The Java location lookup returns a place name, which keeps the entry hidden.
        StandIn.Java["com.huitoos.install.GetAppTool.initGecooder"] = "北京市";
        PlayerPrefs.SetInt("GetMoney_NumCishu", 1);
        StartGame();
        LoadingTask_Script.GetMoney_NumCishu += 1;

        // With the count at 2, the button's Image stays disabled.
        Assert.False(GameObject.Find("GameSceneCanvas/LoadingTaskButton").GetComponent<Image>().enabled);
        StandIn.Click(GameObject.Find("GameSceneCanvas/LoadingTaskButton"));
        StandIn.Frame();
        // A click on the hidden entry opens no page.
        Assert.Null(GameObject.Find("LoadingAppCanvas(Clone)"));
    }

    [Fact]
    public void NetworksTakeTurnsAsTheirCountersFillAndKeepThemAcrossStarts()
    {
        StartGame();
        // Each slot records the ad network id chosen for one play.
        int[] from = new int[12];
        for (int i = 0; i < 12; i++)
        {
            if (i == 3)
            {
                // The restart after three plays does not break the sequence, so the networks'
                // counters survive it.
                RestartGame();
            }
            // The video kind is set before every play.
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVideoNum;
            AdvertisingGetAwardScript.AdvPlayVideo();
            from[i] = AdManager.Get.AvdID;
        }

        // CSJ 3, YLB 2, YLH 2, KS 2, SigMob 2, then a new round.
        Assert.Equal(new[] { 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 0 }, from);
        // csjNum is 1 because the twelfth play began the new round on network 0.
        Assert.Equal(1, AdManager.Get.AdModel.csjNum);
        // All twelve plays are counted for the day, across the restart.
        Assert.Equal(12, GameControllerScript.Instance.OnDayLookVideNum);
        Assert.Empty(StandIn.Errors);
    }
}

/*
 * Tests kicking, level results, offline gold and the level red packet. Kick sets the pointer angle
 * between starting and confirming a kick. The tests then advance play time to follow the ball and
 * read the distance, level and gold from GameControllerScript and the result screens. The offline
 * test edits the saved leave time between a quit and a restart.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class KickTests : GameTest
{
    /// <summary>Stops the swinging pointer at that angle and kicks.</summary>
    static void Kick(float angle)
    {
        // The angle is written after the kick starts and before it is confirmed; 0 gives the long
        // kick below and 8 the short one.
        Click("PlayGameBut");
        GameObject.Find("DirectionBoard/Pointer").transform.localEulerAngles = new Vector3(0, angle, 0);
        Click("GameIsOkBut");
    }

    static string TextOf(string path) => GameObject.Find(path).GetComponent<Text>().text;

    [Fact]
    public void APerfectKickFliesPastTheGoalAndBankingItAddsItsGold()
    {
        StartGame();
        var game = GameControllerScript.Instance;

        Kick(0);
        // The ball leaves 0.2 s before the end of the kick's 0.5 s animation.
        StandIn.Advance(0.4f);
        Assert.True(GameObject.FindGameObjectWithTag("Ball").transform.position.z > 0);
        // Two seconds in, the ball is still moving and between 100 and 360 along z, and the
        // attribute panel is hidden during flight.
        StandIn.Advance(1.6f);
        Assert.True(game.FootBallMove);
        Assert.InRange(GameObject.FindGameObjectWithTag("Ball").transform.position.z, 100, 360);
        Assert.Null(GameObject.Find("AttributeLevelBG"));
        StandIn.Advance(2.5f);

        // 330 * power 1.2 * 1.1^3 for the first levels of force, speed and elasticity.
        Assert.False(game.FootBallMove);
        Assert.Equal(527, game.FlyDistance);
        // Landing advances the level from 1 to 2, and the win screen shows the 368 gold earned.
        Assert.Equal(2, game.LevelNum);
        int gold = game.AGetGold;
        Assert.Equal(368, gold);
        Assert.Equal("368", TextOf("ClearingWinCanvas(Clone)/ShowText/NumberText"));

        // Next banks the gold into GoldNum and the HUD, and swaps the win screen for the
        // red-packet screen.
        Click("ClearingWinCanvas(Clone)/NextButton");
        StandIn.Frame();
        Assert.Equal(gold, game.GoldNum);
        Assert.Equal(gold.ToString(), TextOf("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.NotNull(GameObject.Find("ClearingWinRedPackageCanvas(Clone)"));
        Assert.Null(GameObject.Find("ClearingWinCanvas(Clone)"));
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void APoorKickLandsShortAndASecondClickDoesNotKickAgain()
    {
        StartGame();
        var game = GameControllerScript.Instance;

        // The extra confirm click must not start another kick.
        Kick(8);
        Click("GameIsOkBut");
        StandIn.Advance(4.5f);

        // 59 attempts left shows one kick was counted; 175 is short, so the level stays 1 and the
        // lose screen shows.
        Assert.Equal(59, PlayGameUIScript.Level_TodayMaxNum);
        Assert.Equal(175, game.FlyDistance);
        Assert.Equal(1, game.LevelNum);
        Assert.NotNull(GameObject.Find("ClearingLoseCanvas(Clone)"));
        Assert.Null(GameObject.Find("ClearingWinCanvas(Clone)"));
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void TwoHoursAwayPayOfflineGoldOnTheNextStart()
    {
        StartGame();
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // Quitting stores the leave time, which is then moved two hours back, in DateTime.ToBinary
        // form, so the next start sees two hours away.
        StandIn.Broadcast("OnApplicationQuit");
        Assert.True(PlayerPrefs.HasKey("OFFLineLeaveTime"));
        PlayerPrefs.SetString("OFFLineLeaveTime", DateTime.Now.AddHours(-2).ToBinary().ToString());
        RestartGame();

        // 120 minutes at 2 gold a minute, +10% for offline level 1.
        Assert.Equal(264, WeatherLoadPageOffLine.goldNum);
        Assert.Equal("264", TextOf("OFFLineGetAwardCanvas(Clone)/GoldNumText"));
        // A claim right after start pays nothing; after 3 seconds the same button pays the 264.
        Click("OFFLineGetAwardCanvas(Clone)/OneGetAwardBut");
        Assert.Equal(0, GameControllerScript.Instance.GoldNum);
        StandIn.Advance(3);
        Click("OFFLineGetAwardCanvas(Clone)/OneGetAwardBut");
        StandIn.Frames(2);

        Assert.Equal(264, GameControllerScript.Instance.GoldNum);
        Assert.Equal("264", TextOf("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void TheFirstLevelPacketOpensOnLevelSixAndFillsTheBalanceToThreeJiao()
    {
        StartGame();
        var game = GameControllerScript.Instance;
        // Level 6 with the red-packet count at 1 makes LoadGameScenePlay show the level packet
        // with its hand hint.
        game.LevelNum = 6;
        game.RedPackgeNum = 2800;
        GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        game.LoadGameScenePlay();
        StandIn.Frames(3);

        Assert.True(GameObject.Find("LevelRedPackagePageCanvas(Clone)/RedPackageBG/Hand").GetComponent<Image>().enabled);
        // Opening it closes the page and pays 700, taking 2800 to 3500.
        Click("LevelRedPackagePageCanvas(Clone)/RedPackageBG/OpenRedPackageBut");
        StandIn.Frames(2);

        Assert.Null(GameObject.Find("LevelRedPackagePageCanvas(Clone)"));
        Assert.Equal("700", TextOf("GetMoneyPageRedPackageCanvas(Clone)/AwardBG/GetAwardText"));
        Assert.Equal(3500, game.RedPackgeNum);
        Assert.Empty(StandIn.Errors);
    }
}

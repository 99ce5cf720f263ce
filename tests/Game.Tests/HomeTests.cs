/*
 * Tests the loading bar, tutorial steps, lucky wheel, cooldowns, install bonus, popup messages and
 * attribute upgrades of the game scene without a server. Each test starts the game through
 * GameTest, clicks objects found by path, advances StandIn by frames or seconds, and checks
 * GameControllerScript's counters and the UI objects left in the scene. Timing matters: several
 * checks hold only after a spin, countdown or message has had its seconds of play time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The loading bar, the tutorial, the wheel, the cash-out cooldown, the install bonus, messages and sounds.</summary>
public class HomeTests : GameTest
{
    [Fact]
    public void LoadingBarFillsBeforeGameSceneOpens()
    {
        // Half a second in, the bar is partly filled and the first scene is still active; by three
        // seconds GameScene has replaced it and the bar's object is gone.
        SceneManager.LoadScene(Scenes.FirstScene);
        StandIn.Advance(0.5f);
        float fill = GameObject.FindGameObjectWithTag("LoadScene").GetComponent<Image>().fillAmount;
        Assert.InRange(fill, 0.1f, 0.9f);
        Assert.Equal(Scenes.FirstScene, SceneManager.GetActiveScene().name);
        StandIn.Advance(2.5f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.FindGameObjectWithTag("LoadScene"));
    }

    [Fact]
    public void TutorialWalksItsSevenSteps()
    {
        StartGame();
        // The tutorial starts at step 2, and one kick moves it on to 4.
        Assert.Equal(2, TeldenoXinShouZhiYin.TeldenoXinShouZhiYincount);
        Click("PlayGameBut");
        Click("GameIsOkBut");
        Assert.Equal(4, TeldenoXinShouZhiYin.TeldenoXinShouZhiYincount);

        // Reloading GameScene at level 2 brings the tutorial to step 5.
        GameControllerScript.Instance.LevelNum = 2;
        SceneManager.LoadScene("GameScene");
        StandIn.Advance(1);
        Assert.Equal(5, TeldenoXinShouZhiYin.TeldenoXinShouZhiYincount);
        Click("ShowAttributImage(Clone)/UpLevelBut");
        StandIn.Frame();
        // After the upgrade click the speed tab carries a Canvas; choosing the tab moves to step
        // 7, and one more upgrade to 8, hiding three.
        Assert.NotNull(GameObject.Find("AttributeLevelBG/SpeedBut").GetComponent<Canvas>());
        Click("AttributeLevelBG/SpeedBut");
        StandIn.Frame();
        Assert.Equal(7, TeldenoXinShouZhiYin.TeldenoXinShouZhiYincount);
        Click("ShowAttributImage(Clone)/UpLevelBut");
        Assert.Equal(8, TeldenoXinShouZhiYin.TeldenoXinShouZhiYincount);
        Assert.False(TeldenoXinShouZhiYin.three.activeSelf);
    }

    [Fact]
    public void WheelPaysEachSpinAndTheThirdTakesAVideo()
    {
        StartGame();
        // The wheel canvas is opened directly, and each spin is given four seconds of play time.
        MyToolsScript.Instance.CreatUGUI(UINameEnum.LuckTurntableCanvas);
        StandIn.Frame();
        int coins = GameControllerScript.Instance.RedPackgeNum;
        Click("StarBagTruntableButton");
        // Closing during a spin is refused, so the canvas is still there after the spin.
        Click("LuckyTruntable/CloseButton");
        StandIn.Advance(4);
        Assert.NotNull(GameObject.Find("LuckTurntableCanvas(Clone)"));
        // The first spin pays 10 coins, shows 10 in the award popup and counts one wheel use
        // today.
        Assert.Equal(coins + 10, GameControllerScript.Instance.RedPackgeNum);
        Assert.Equal(10, GameObject.Find("ShowGetAwardSinginPage(Clone)").GetComponentInChildren<ShowGetAwardScript>().awardNumber);
        Assert.Equal(1, GameControllerScript.Instance.OnDayLuckyNum);

        Click("StarBagTruntableButton");
        StandIn.Advance(4);
        // The second spin leaves 8 spins and the third 7.
        Assert.Equal(8, LuckyTruntableControllerScript.LuckyDrowNumber);
        int videos = GameControllerScript.TotalVideoNumber;
        Click("StarBagTruntableButton");
        StandIn.Advance(4);
        // The third spin plays one video; the three spins together pay 120, so the last two paid
        // 110.
        Assert.Equal(videos + 1, GameControllerScript.TotalVideoNumber);
        Assert.Equal(coins + 120, GameControllerScript.Instance.RedPackgeNum);
        Assert.Equal(7, LuckyTruntableControllerScript.LuckyDrowNumber);
    }

    [Fact]
    public void CashOutVideoButtonCoolsDownForTwoMinutes()
    {
        StartGame();
        GetMoneyXianZhiLookVideo.moneyNum = 0.3f;
        Object.Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoneyLooKVideoPanelCanvas"));
        StandIn.Frame();
        // The first press plays a video and starts a two-minute countdown, which a frame later
        // reads 01:5x.
        Click("LookVideoButton");
        Assert.Equal(1, GameControllerScript.TotalVideoNumber);
        StandIn.Frame();
        Assert.StartsWith("01:5", GameObject.Find("LookVideoButton/TextBG/DownText").GetComponent<Text>().text);
        // Pressing during the countdown plays no video.
        Click("LookVideoButton");
        Assert.Equal(1, GameControllerScript.TotalVideoNumber);
        // After 121 seconds the countdown's text background is gone and the next press plays a
        // second video.
        StandIn.Advance(121);
        Assert.Null(GameObject.Find("LookVideoButton/TextBG"));
        Click("LookVideoButton");
        Assert.Equal(2, GameControllerScript.TotalVideoNumber);
    }

    [Fact]
    public void InstallPermissionPaysOnceOnReturnAndClosesItsPanel()
    {
        StartGame();
        // Level 7 loads GameScene with the install button enabled.
        GameControllerScript.Instance.LevelNum = 7;
        SceneManager.LoadScene("GameScene");
        StandIn.Advance(1);
        Assert.True(GameObject.Find("MiJiButton").GetComponent<Button>().enabled);
        int coins = GameControllerScript.Instance.RedPackgeNum;
        // Returning from pause before SetButton is pressed pays nothing.
        StandIn.Broadcast("OnApplicationPause", false);
        Assert.Equal(coins, GameControllerScript.Instance.RedPackgeNum);

        Click("CheatsPanelCanvas(Clone)/SetButton");
        // Two returns after SetButton pay 200 only once; 0.2 seconds later the panel is closed and
        // the button disabled.
        StandIn.Broadcast("OnApplicationPause", false);
        StandIn.Broadcast("OnApplicationPause", false);
        StandIn.Advance(0.2f);
        Assert.Equal(coins + 200, GameControllerScript.Instance.RedPackgeNum);
        Assert.Null(GameObject.Find("CheatsPanelCanvas(Clone)"));
        Assert.False(GameObject.Find("MiJiButton").GetComponent<Button>().enabled);
    }

    [Fact]
    public void MessageShowsForASecondAndKickPlaysItsSounds()
    {
        StartGame();
        MyToolsScript.Instance.CreatUGUI(UINameEnum.LuckTurntableCanvas);
        StandIn.Frame();
        // Closing the wheel mid-spin shows a message that is gone after 1.1 seconds.
        Click("StarBagTruntableButton");
        Click("LuckyTruntable/CloseButton");
        StandIn.Frame();
        Assert.Equal("结束大转盘后才可以关闭", GameObject.Find("ShowRecordMessageCanvas(Clone)/Text").GetComponent<Text>().text);
        StandIn.Advance(1.1f);
        Assert.Null(GameObject.Find("ShowRecordMessageCanvas(Clone)"));

        // A kick plays both named sounds within one second.
        Click("PlayGameBut");
        Click("GameIsOkBut");
        StandIn.Advance(1);
        Assert.Contains("PlayOneShot ShaoZi", StandIn.Log);
        Assert.Contains("PlayOneShot TiQiu", StandIn.Log);
    }

    [Fact]
    public void AttributeTabShowsItsCostAndGoldBuysALevel()
    {
        StartGame();
        var game = GameControllerScript.Instance;
        // 100 gold covers the level cost of 32 shown on the speed tab.
        game.GoldNum = 100;
        Click("AttributeLevelBG/SpeedBut");
        StandIn.Frame();
        var attr = GameObject.Find("GameSceneCanvas/AttributeLevelBG").GetComponent<AttributeScript>();
        Assert.Same(attr.speed_Sprite_select, attr.speed_But.GetComponent<Image>().sprite);
        Assert.Same(attr.force_Sprite_Not, attr.force_But.GetComponent<Image>().sprite);
        // Choosing speed puts the selected sprite on its tab and the plain one on force, and shows
        // the cost 32.
        Assert.Equal("32", GameObject.Find("ShowAttributImage(Clone)/UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text);
        Click("ShowAttributImage(Clone)/UpLevelBut");
        StandIn.Frame();
        // Buying raises speed to level 2 and leaves 100 − 32 = 68 gold.
        Assert.Equal(2, game.Speed);
        Assert.Equal(68, game.GoldNum);
        Assert.Equal("速度(2级)", GameObject.Find("ShowAttributImage(Clone)/ShowLevelText").GetComponent<Text>().text);
    }

    [Fact]
    public void OnlineRedPacketPaysByVideoThenCoolsDown()
    {
        StartGame();
        var game = GameControllerScript.Instance;
        int coins = game.RedPackgeNum;
        Click("OnLineRedPackage");
        // The first click pays between 120 and 159 coins; a second click at once pays nothing.
        Assert.InRange(game.RedPackgeNum - coins, 120, 159);
        coins = game.RedPackgeNum;
        Click("OnLineRedPackage");
        Assert.Equal(coins, game.RedPackgeNum);
        // After 32 seconds the packet pays again.
        StandIn.Advance(32);
        Click("OnLineRedPackage");
        Assert.True(game.RedPackgeNum > coins);
    }
}

/*
 * Tests WeChat sign-in, cash-out, balance upload and the recommended-apps page against the
 * GameServer that ServerTest starts in-process. Each test starts the game and drives it by
 * clicking named objects and stepping frames or seconds through StandIn. It then checks the game's
 * statics and the server's user record, looked up by the sign-in token. PressWithdraw is called
 * twice in order: with no account the first call only signs in, and the second performs the
 * cash-out. The icon test rewrites apps.json and restarts the server on it before the game starts.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CashTests : ServerTest
{
    /// <summary>Opens the cash-out page and presses its button, with 0.3 yuan selected.</summary>
    static void PressWithdraw()
    {
        // Only the first call opens the page; later calls find the clone already open and press
        // the button again.
        if (GameObject.Find("GetMoney(Clone)") == null)
        {
            Click("GetMoneyButton");
            StandIn.Frame();
        }
        Click("WithdrawButton");
        // Two frames pass so the press's results are in place before the caller checks them.
        StandIn.Frames(2);
    }

    /// <summary>
    /// Reads the balance the withdraw panel shows, as text.
    /// </summary>
    static string Money => GameObject.Find("GetMoney(Clone)/WithdrawPanel/MoneyText").GetComponent<Text>().text;

    [Fact]
    public void ANewUserSignsInThroughWeChatThenCashesOutThreeJiao()
    {
        StartGame();
        GameControllerScript.Instance.RedPackgeNum = 3200;

        // With no account yet, the first press only signs in: a token other than "00000" is
        // issued, the name matches the server's record, the avatar is set, and the 3200 coins are
        // untouched.
        PressWithdraw();
        string token = WXMenagerScript.WXToken;
        Assert.NotEqual("00000", token);
        Assert.Equal(server.FindUser(token).Name, WXMenagerScript.WXName);
        Assert.Equal(3200, GameControllerScript.Instance.RedPackgeNum);
        Assert.NotNull(WXMenagerScript.WXIcon);

        // The second press cashes out: 3200 − 3000 leaves 200 coins, shown as "0.02", and the
        // server records one cash-out of 30 fen, so 100 coins make one fen.
        PressWithdraw();
        Assert.Equal(200, GameControllerScript.Instance.RedPackgeNum);
        Assert.Equal("0.02", Money);
        Assert.Equal(30, server.FindUser(token).CashOuts.Single().Fen);
        Assert.Equal(1, WXMenagerScript.WXHasWithdrawal);
        Assert.Equal(1, LoadingTask_Script.GetMoney_NumCishu);
        Assert.Equal("提现成功!", GameObject.Find("ShowRecordMessageCanvas(Clone)/Text").GetComponent<Text>().text);
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void MyPageShowsTheAccountAndItsRecordsOnceSignedIn()
    {
        StartGame();
        Click("MyMessageBut");
        StandIn.Frame();
        Click("GetMoneyRecordButton");
        StandIn.Frame();
        // Before sign-in the record button opens no record page.
        Assert.Null(GameObject.Find("GetMoneyRecordCanvas(Clone)"));

        PressWithdraw();
        StandIn.Frame();
        // The avatar shown is the very texture object sign-in stored.
        Assert.Same(WXMenagerScript.WXIcon, GameObject.Find("MyMessagePage/AvatarImage").GetComponent<RawImage>().texture);
        Click("GetMoneyRecordButton");
        StandIn.Frame();
        Assert.Equal(WXMenagerScript.WXName, GameObject.Find("GetMoneyRecordCanvas(Clone)/RecordPage/UserNameText").GetComponent<Text>().text);
    }

    [Fact]
    public void ASecondCashOutOnTheSameDayIsRefused()
    {
        StartGame();
        GameControllerScript.Instance.RedPackgeNum = 9000;
        // The first press signs in and the second cashes out 3000 of the 9000 coins.
        PressWithdraw();
        PressWithdraw();

        // The third press on the same day leaves 6000 coins, adds no server record and shows the
        // refusal message.
        PressWithdraw();

        Assert.Equal(6000, GameControllerScript.Instance.RedPackgeNum);
        Assert.Single(server.FindUser(WXMenagerScript.WXToken).CashOuts);
        Assert.Equal("每日可提现一次,请明日再来!", GameObject.Find("ShowRecordMessageCanvas(Clone)/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void TheBalanceIsUploadedEveryFiveMinutesAndTheNextStartSignsInWithTheToken()
    {
        StartGame();
        GameControllerScript.Instance.RedPackgeNum = 1500;
        PressWithdraw();
        string token = WXMenagerScript.WXToken;

        // After 300 seconds the local balance of 1500 has reached the server's user record.
        StandIn.Advance(300);
        Assert.Equal(1500, server.FindUser(token).Balance);
        Assert.Equal(1, GameControllerScript.Instance.UMStarOPne);
        Assert.Empty(StandIn.Errors);

        // Clearing these lets the checks below show that the next start restores the name from the
        // server and sets the feed flag again.
        WXMenagerScript.WXName = null;
        AdManager.isFeed = false;
        RestartGame();

        Assert.Equal(token, WXMenagerScript.WXToken);
        Assert.Equal(server.FindUser(token).Name, WXMenagerScript.WXName);
        // The server counts the restart as the account's second login.
        Assert.Equal(2, server.FindUser(token).Logins);
        Assert.True(AdManager.isFeed);
        Assert.Equal(105, GameControllerScript.versionsDownLoadOK);
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void TheRecommendedPageListsTheServersApps()
    {
        StartGame();

        Click("TuiJianBut");
        StandIn.Frames(2);

        // Rows are children of the scroll content, in the server's order.
        Transform content = GameObject.Find("TuiJianPageCanvas(Clone)/Scroll View/Viewport/Content").transform;
        var names = Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).Find("AppNameText").GetComponent<Text>().text);
        Assert.Equal(new[] { "每日记账", "走路计步", "成语闯关" }, names);
        var icons = GetWEBDataScript.GetRecommendJsonData.icon_Texture;
        Assert.DoesNotContain(null, icons);
        Assert.All(Enumerable.Range(0, content.childCount), i => Assert.Same(icons[i], content.GetChild(i).Find("Icon").GetComponent<RawImage>().texture));

        // Clicking the second row's download button opens that app's link.
        Assert.True(StandIn.Click(content.GetChild(1).Find("DownLoadButton").gameObject));
        Assert.Contains("OpenURL http://apps.example/jibu.apk", StandIn.Log);
    }

    [Fact]
    public void AnIconThatFailsLeavesItsRowBlankAndTheNextIconsLoad()
    {
        JObject data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "apps.json")));
        // Only the second app's icon address changes, to one under adrec.example, which ServerTest
        // maps to the in-process server.
        data["apps"][1]["icon_url"] = "http://adrec.example/v1/none.png";
        string file = Path.Combine(Application.persistentDataPath, "apps.json");
        File.WriteAllText(file, data.ToString());
        // ServeData restarts the server on the same port with this file, so it must run before
        // StartGame reads the list.
        ServeData(file);
        StartGame();

        Click("TuiJianBut");
        StandIn.Frames(2);

        var icons = GetWEBDataScript.GetRecommendJsonData.icon_Texture;
        Assert.Equal(3, icons.Count);
        // The failed icon leaves a null in its slot, keeping three entries so row indexes still
        // match, and the third row's icon still loads.
        Assert.Null(icons[1]);
        Transform content = GameObject.Find("TuiJianPageCanvas(Clone)/Scroll View/Viewport/Content").transform;
        Assert.NotNull(content.GetChild(2).Find("Icon").GetComponent<RawImage>().texture);
    }
}

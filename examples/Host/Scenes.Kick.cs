/*
 * Builds the kick's part of GameScene and registers the prefabs the kick flow loads. BuildKick
 * runs from BuildGameScene with the game canvas: the aim board, player, ball and target become
 * scene roots outside it, while the distance bar, the two start buttons, the ZheDang image and the
 * tip go under the canvas. RegisterKick runs from Install and registers the win and lose panels
 * through the shared ClearingPanel, the offline gold page, the two packet pages and seven effect
 * paths that each build an empty named object.
 */
using UnityEngine;
using UnityEngine.UI;

// The kick's part of GameScene (the aim board, the player, the ball, the target, the distance bar and
// the two start buttons) and the prefabs of the kick, the offline gold and the level packet.
public static partial class Scenes
{
    /// <summary>The ball starts at z 0, so its z is the distance that FlyDIstanceScript and the ball read.</summary>
    static partial void BuildKick(Transform canvas)
    {
        GameObject board = Obj("DirectionBoard");
        Obj("Pointer", board.transform, typeof(PointerMoveScript));
        GameObject player = Obj("Player", null, typeof(Animator));
        player.tag = "Player";
        GameObject ball = Obj("Ball", null, typeof(BallMoveScript));
        ball.tag = "Ball";
        // With the ball starting at z 0, the target is 400 units of distance away.
        Obj("Target").transform.position = new Vector3(0, 0, 400);

        GameObject bar = Obj("FlyDistanceBar", canvas);
        Image progress = Img("Progress", bar.transform);
        Txt("EndLevelNumText", bar.transform);
        // The marker lies two levels under Progress (Progress/MarkerBG/Marker) and carries its own
        // Text.
        GameObject marker = Obj("Marker", Obj("MarkerBG", progress.transform).transform);
        Txt("Text", marker.transform);
        marker.AddComponent<ShowDIstanceAndMoveScript>();
        bar.AddComponent<FlyDIstanceScript>();

        Image ok = Img("GameIsOkBut", canvas);
        // ZheDang is a sibling image on the canvas, not a child of the button; its Image starts
        // disabled while the object itself stays active.
        ok.gameObject.AddComponent<GameIsOkScript>().zhedang = Img("ZheDang", canvas);
        ok.GetComponent<GameIsOkScript>().zhedang.enabled = false;
        Image play = Img("PlayGameBut", canvas);
        Obj("Image", play.transform).SetActive(false);
        // PlayTip starts inactive; PlayGameUIScript holds it as obj.
        GameObject tip = Txt("PlayTip", canvas).gameObject;
        tip.SetActive(false);
        play.gameObject.AddComponent<PlayGameUIScript>().obj = tip;
    }

    static partial void RegisterKick()
    {
        StandIn.ClipLengths["PlayFootBall"] = 0.5f;
        StandIn.RegisterPrefab("UI/UIPage/ClearingWinCanvas", () => ClearingPanel("ClearingWinCanvas", typeof(ClearingWinPackageScript)));
        StandIn.RegisterPrefab("UI/UIPage/ClearingLoseCanvas", () =>
        {
            GameObject page = ClearingPanel("ClearingLoseCanvas", typeof(ClearingLosePackageScrip));
            // The lose panel adds LevelText, inactive, after ClearingPanel has already attached
            // the script.
            Txt("LevelText", page.transform).gameObject.SetActive(false);
            return page;
        });

        StandIn.RegisterPrefab("UI/UIPage/OFFLineGetAwardCanvas", () =>
        {
            GameObject page = Obj("OFFLineGetAwardCanvas", null, typeof(Canvas));
            OFFLineGetAwardScript award = page.AddComponent<OFFLineGetAwardScript>();
            award.showGoldNum = Txt("GoldNumText", page.transform);
            award.oneGetAward_But = Btn("OneGetAwardBut", page.transform);
            award.ThreeGetAward_But = Btn("ThreeGetAwardBut", page.transform);
            // onGetAward is the one-times button's own object, not a separate one.
            award.onGetAward = award.oneGetAward_But.gameObject;
            return page;
        });

        // The packet button's grandparent is the page, which CreatPackagePageScript closes.
        StandIn.RegisterPrefab("UI/UIPage/RedPackage/LevelRedPackagePageCanvas", () =>
        {
            GameObject page = Obj("LevelRedPackagePageCanvas", null, typeof(Canvas));
            Transform bg = Img("RedPackageBG", page.transform).transform;
            Image hand = Img("Hand", bg);
            // The hand starts hidden twice over: its Image and its Animator are both disabled.
            hand.enabled = false;
            hand.gameObject.AddComponent<Animator>().enabled = false;
            hand.gameObject.AddComponent<HeadShowScript>();
            Button open = Btn("OpenRedPackageBut", bg);
            // NextLevel is a plain Text given a Button directly, not made by Btn, so it has no
            // Image and no Text child; it lies under the page rather than under RedPackageBG.
            Text next = Txt("NextLevel", page.transform, "下一关");
            next.gameObject.AddComponent<Button>();
            open.gameObject.AddComponent<CreatPackagePageScript>().NextLevel = next;
            return page;
        });

        StandIn.RegisterPrefab("UI/UIPage/RedPackage/GetMoneyPageRedPackageCanvas", () =>
        {
            GameObject page = Obj("GetMoneyPageRedPackageCanvas", null, typeof(Canvas));
            LevelRedPackageAwardScript award = Img("AwardBG", page.transform).gameObject.AddComponent<LevelRedPackageAwardScript>();
            award.showMoney_Text = Txt("ShowMoneyText", award.transform);
            award.showGetAward_Text = Txt("GetAwardText", award.transform);
            award.showHaveMoney_Text = Txt("HaveMoneyText", award.transform);
            award.continueGmae_Sprite = Resources.Load<Sprite>("UI/continueGame");
            award.goGetMoney_Button = Btn("GoGetMoneyBut", award.transform);
            // gotoGetMoney_Image is the Image that Btn put on the go button itself.
            award.gotoGetMoney_Image = award.goGetMoney_Button.GetComponent<Image>();
            award.backPage_Button = Btn("BackBut", award.transform);
            award.showGetMoneyRecord_Button = Btn("GetMoneyRecordBut", award.transform);
            return page;
        });

        foreach (string path in new[] { "Effect/EffectXuLi", "Effect/EffectTuoWei", "FootEff/perfect1", "FootEff/perfect2", "FootEff/perfect3", "FootEff/perfect4", "FootEff/perfect5" })
        {
            // The name is the part after the first slash: "Effect/EffectXuLi" gives EffectXuLi and
            // "FootEff/perfect3" gives perfect3; each builder returns an empty object of that
            // name.
            string name = path.Substring(path.IndexOf('/') + 1);
            StandIn.RegisterPrefab(path, () => Obj(name));
        }
    }

    /// <summary>The win or lose panel: the gold text, the video button and the next button.</summary>
    static GameObject ClearingPanel(string name, System.Type script)
    {
        GameObject page = Obj(name, null, typeof(Canvas));
        Txt("NumberText", Obj("ShowText", page.transform).transform);
        Btn("DoubleAwardGetBut", page.transform);
        Btn("NextButton", page.transform);
        // The script is added last, after the texts and buttons exist, and on the same root that
        // carries the Canvas.
        page.AddComponent(script);
        return page;
    }
}

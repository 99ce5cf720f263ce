/*
 * Registers builders for four prefab paths: the withdraw page with one toggle per cash amount, the
 * panel with look-video and back buttons and a countdown under the video button, the withdraw
 * record page, and the recommended-apps page whose row template is itself a prefab. Each builder
 * makes a root carrying a Canvas and puts the page's script on that root or on a child. It then
 * assigns the script's fields to the texts, buttons and images it creates under that root.
 * RegisterCash is called from Install in Scenes.
 */
using UnityEngine;
using UnityEngine.UI;

// The cash-out pages and the recommended-apps page: only what their scripts look up.
public static partial class Scenes
{
    /// <summary>The amounts the cash-out page offers, in yuan, as its toggles show them.</summary>
    public static readonly string[] CashAmounts = { "0.3", "0.5", "1", "2", "10", "20" };

    static partial void RegisterCash()
    {
        StandIn.RegisterPrefab("UI/UIPage/RedPackage/GetMoney", () =>
        {
            // The page builders return the Canvas root while the page script sits on a child
            // (WithdrawPanel here), so the script's fields reach down into that child's objects.
            GameObject root = Obj("GetMoney", null, typeof(Canvas));
            GameObject panel = Obj("WithdrawPanel", root.transform);
            GetMoneyMessagerScript page = panel.AddComponent<GetMoneyMessagerScript>();
            page.head = Img("Head", panel.transform).gameObject;
            page.showMoney_Text = Txt("MoneyText", panel.transform);
            page.withdrawDeposit_Button = Btn("WithdrawButton", panel.transform);
            page.back_Button = Btn("BackButton", panel.transform);
            Transform amounts = Obj("MoneySelect", panel.transform, typeof(ToggleGroup)).transform;
            // One toggle row per entry in CashAmounts, named "Money" plus the amount, for example
            // "Money0.3" and "Money20"; all six join the ToggleGroup on MoneySelect, so they act
            // as one choice.
            foreach (string amount in CashAmounts)
            {
                Toggle row = Img("Money" + amount, amounts).gameObject.AddComponent<Toggle>();
                row.group = amounts.GetComponent<ToggleGroup>();
                Txt("Text", row.transform, amount);
                Img("Image", row.transform);
                // Only the row whose amount equals CashAmounts[0] starts on, so with the array as
                // given "Money0.3" is the initial choice.
                row.isOn = amount == CashAmounts[0];
                row.gameObject.AddComponent<SelectMoneySumScript>();
            }
            return root;
        });
        StandIn.RegisterPrefab("UI/UIPage/RedPackage/GetMoneyLooKVideoPanelCanvas", () =>
        {
            GameObject root = Obj("GetMoneyLooKVideoPanelCanvas", null, typeof(Canvas));
            GameObject panel = Obj("GetMoneyLooKVideoPanel", root.transform);
            GetMoneyXianZhiLookVideo page = panel.AddComponent<GetMoneyXianZhiLookVideo>();
            // LookVideoNum is assigned to no field; only its name and its place under BgImage
            // identify it.
            Txt("LookVideoNum", Obj("BgImage", panel.transform).transform);
            page.showTextNum = Txt("ShowTextNum", panel.transform);
            page.showText_CurrentNum = Txt("CurrentNumText", panel.transform);
            page.bcak_Button = Btn("BackButton", panel.transform);
            page.lookVideo_Button = Btn("LookVideoButton", panel.transform);
            GetMoneyDownTimeScript downTime = page.lookVideo_Button.gameObject.AddComponent<GetMoneyDownTimeScript>();
            downTime.textBG = Obj("TextBG", page.lookVideo_Button.transform);
            downTime.showDownText = Txt("DownText", downTime.textBG.transform);
            // TextBG starts inactive, so the countdown text under the video button stays hidden
            // until something turns it on.
            downTime.textBG.SetActive(false);
            return root;
        });
        StandIn.RegisterPrefab("UI/UIPage/RedPackage/GetMoneyRecordCanvas", () =>
        {
            GameObject root = Obj("GetMoneyRecordCanvas", null, typeof(Canvas));
            // The record page carries the same ShowMyWXMessageScript setup and head texture as
            // MyMessagePage in RegisterCore.
            ShowMyWXMessageScript wx = Obj("RecordPage", root.transform).AddComponent<ShowMyWXMessageScript>();
            wx.userName = Txt("UserNameText", wx.transform);
            wx.image = Obj("HeadImage", wx.transform).AddComponent<RawImage>();
            wx.image.texture = Resources.Load<Texture>("UI/默认头像");
            return root;
        });
        StandIn.RegisterPrefab("TuiJain/TuiJianPageCanvas", () =>
        {
            GameObject root = Obj("TuiJianPageCanvas", null, typeof(Canvas));
            RecommendAppListScript list = root.AddComponent<RecommendAppListScript>();
            list.content = Obj("Content", Obj("Viewport", Obj("Scroll View", root.transform).transform).transform).transform;
            // The row template comes from Prefab, so it lives outside the page, and each time this
            // page is built another path is registered for it.
            list.appItem = Prefab(() =>
            {
                GameObject item = Img("AppItem", null).gameObject;
                RecommendAppIntor row = item.AddComponent<RecommendAppIntor>();
                // RecommendAppIntor's fields are set by name through StandIn.SetField rather than
                // by assignment, so these strings must match its field names exactly.
                StandIn.SetField(row, "icon_Image", Obj("Icon", item.transform).AddComponent<RawImage>());
                StandIn.SetField(row, "appName_Text", Txt("AppNameText", item.transform));
                StandIn.SetField(row, "appSize_Text", Txt("AppSizeText", item.transform));
                StandIn.SetField(row, "appIntor_Text", Txt("AppIntorText", item.transform));
                StandIn.SetField(row, "downLoadApp", Btn("DownLoadButton", item.transform));
                return item;
            });
            return root;
        });
    }
}

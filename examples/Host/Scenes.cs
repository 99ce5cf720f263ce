/*
 * Builds the objects of the game's two scenes and registers the prefab builders the game loads by
 * path. Start runs Install, then asks SceneManager for LoadScene and runs one frame. Install hooks
 * sceneLoaded so that loading LoadScene calls BuildFirstScene and loading GameScene calls
 * BuildGameScene, then runs RegisterCore and the four Register methods of the other Scenes files.
 * BuildGameScene lays out the GameScene canvas and hands it to BuildWordGrid and BuildKick. The
 * small builders at the end make named objects under a parent, with a Text, Image or Button as
 * needed, plus the prefab and sprite loads the Scenes files share.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of Unity: the objects each scene and each loaded prefab holds, with only the objects,
/// components and inspector fields that the scripts look up, by the names they use. Scenes and prefabs are
/// engine assets and are not written as such; tests build through the same code.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Start loads the scene by this name and the sceneLoaded handler compares against it, so both
    /// stay in step.
    /// </summary>
    public const string FirstScene = "LoadScene";
    /// <summary>Side of a word-grid cell; ReallyUI puts a finished word half a cell (42.5) from its tile.</summary>
    public const float Cell = 85;

    /// <summary>Hooks the scene builders and registers every prefab the scripts load.</summary>
    public static void Install()
    {
        // The handler is added before Start loads the first scene, so that load is seen; scenes
        // with any other name get nothing built, and each Install call adds one more handler.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == FirstScene) BuildFirstScene();
            else if (scene.name == SceneNameEnum.GameScene.ToString()) BuildGameScene();
        };
        RegisterCore();
        RegisterVideo();
        RegisterTasks();
        RegisterCash();
        RegisterKick();
    }

    /// <summary>Starts the game as Unity does: the first scene loads at the end of the first frame.</summary>
    public static void Start()
    {
        Install();
        SceneManager.LoadScene(FirstScene);
        // The frame lets the pending load complete, which raises sceneLoaded and builds the
        // GameController.
        StandIn.Frame();
    }

    /// <summary>
    /// Declared here and implemented in the Video, Tasks, Cash and Kick files of Scenes.
    /// </summary>
    static partial void RegisterVideo();
    static partial void RegisterTasks();
    static partial void RegisterCash();
    static partial void RegisterKick();
    static partial void BuildKick(Transform canvas);

    static void BuildFirstScene()
    {
        // The first scene holds only this object, with its four scripts added in this order.
        var gc = new GameObject("GameController");
        gc.AddComponent<HttpTool>();
        gc.AddComponent<WEBTimeManagerScript>();
        gc.AddComponent<GameControllerScript>();
        gc.AddComponent<WeatherLoadPageOffLine>();
    }

    static void BuildGameScene()
    {
        // The EventSystem has to exist first: BuildWordGrid finds it by name with GameObject.Find.
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // The canvas carries the GraphicRaycaster that ReallyUI.gra takes, and the UI parts below
        // are built under it.
        var canvas = Obj("GameSceneCanvas", null, typeof(Canvas), typeof(GraphicRaycaster), typeof(UIMoveScript)).transform;

        var up = Obj("Up", canvas).transform;
        var gold = Img("GoldBGImage", up).gameObject;
        Txt("GoldNumText", gold.transform);
        gold.AddComponent<SetGoledScript>();
        var red = Img("RedPackgeBGImage", up).gameObject;
        Txt("Text", red.transform);
        red.AddComponent<SetRedPackgeScript>();
        var levelNum = Txt("LevelNumText", up);
        // ShowGetRedPackgeLevelNum is the Transform of a sibling text under Up, not a child of
        // LevelNumText.
        levelNum.gameObject.AddComponent<ShowLevelNumScript>().ShowGetRedPackgeLevelNum = Txt("GetRedPackgeLevelText", up).transform;

        BuildWordGrid(canvas);
        // BuildKick receives the canvas for its bar and buttons; its scene objects are roots
        // outside it.
        BuildKick(canvas);

        var attr = Img("AttributeLevelBG", canvas).gameObject.AddComponent<AttributeScript>();
        attr.hand_ZhiYin = Obj("Hand", attr.transform);
        attr.force_But = Btn("ForceBut", attr.transform).transform;
        attr.speed_But = Btn("SpeedBut", attr.transform).transform;
        attr.elasticity_But = Btn("ElasticityBut", attr.transform).transform;
        attr.offline_But = Btn("OffLineBut", attr.transform).transform;
        // Only the first three attribute buttons get an inner image (F, S, E); OffLineBut gets
        // none.
        Img("F", attr.force_But); Img("S", attr.speed_But); Img("E", attr.elasticity_But);
        (attr.force_Sprite_select, attr.force_Sprite_Not) = Sprites("force");
        (attr.speed_Sprite_select, attr.speed_Sprite_Not) = Sprites("speed");
        (attr.elasticity_Sprite_select, attr.elasticity_Sprite_Not) = Sprites("elasticity");
        (attr.offline_Sprite_select, attr.offline_Sprite_Not) = Sprites("offline");

        var tabs = Img("GameButControllBGImage", canvas).gameObject.AddComponent<HomeButtonScript>();
        tabs.footBall = Btn("FootBallBut", tabs.transform).transform;
        tabs.taskPage = Btn("TaskBut", tabs.transform).transform;
        tabs.myMessagePage = Btn("MyMessageBut", tabs.transform).transform;
        tabs.tuiJian = Btn("TuiJianBut", tabs.transform).transform;
        (tabs.footBall_Sprite, tabs.footBall_Sprite_Not) = Sprites("football");
        (tabs.task_Sprite, tabs.task_Sprite_Not) = Sprites("task");
        (tabs.myMessage_Sprite, tabs.myMessage_Sprite_Not) = Sprites("mymessage");
        (tabs.tuijian_Sprite, tabs.tuijian_Sprite_Not) = Sprites("tuijian");

        Btn("GetMoneyButton", canvas).gameObject.AddComponent<GetMoneyButtonHomeScript>();
        var loading = Btn("LoadingTaskButton", canvas);
        var loadingTask = loading.gameObject.AddComponent<LoadingTask_Script>();
        // myImage is the button's own Image, since Btn adds the Image before the Button on one
        // object.
        loadingTask.myImage = loading.GetComponent<Image>();
        loadingTask.loading_Task_Button = loading;
        var miji = Btn("MiJiButton", canvas).gameObject.AddComponent<MiJiSetAdvScriptt>();
        // Three objects are named Tanhao, under MiJiButton, LuckyTanhao and SinginTanhao, so a
        // path to one must include its parent, for example "LuckyTanhao/Tanhao".
        miji.tanhao = Obj("Tanhao", miji.transform);
        miji.miji = miji.GetComponent<Image>();
        var online = Btn("OnLineRedPackage", canvas).gameObject;
        // The countdown text is created before OnLineRedPackageScript is attached.
        Txt("countDownTime_text", online.transform);
        online.AddComponent<OnLineRedPackageScript>();
        var lucky = Obj("LuckyTanhao", canvas).AddComponent<LuckyTanhaoShow>();
        lucky.tanhao = Obj("Tanhao", lucky.transform);
        var singin = Obj("SinginTanhao", canvas).AddComponent<SinginTanhaoShwo>();
        singin.tanhao = Obj("Tanhao", singin.transform);
        Obj("CreatLevelRedGetMoney", canvas, typeof(CreatLevelRedGetMoneyScript));

        var tutorial = Obj("XinShouZhiYin", canvas).AddComponent<TeldenoXinShouZhiYin>();
        tutorial._playGameUI_game = Obj("PlayGameUI", tutorial.transform);
        tutorial.one_game = Obj("One", tutorial.transform);
        tutorial.two_game = Obj("Two", tutorial.transform);
        tutorial.three_game = Obj("Three", tutorial.transform);
        tutorial.four_game = Obj("Four", tutorial.transform);
        tutorial.five_game = Obj("Five", tutorial.transform);
        tutorial.getMoney_game = Obj("GetMoney", tutorial.transform);

        // The audio object is a scene root outside the canvas, with its AudioSource added before
        // the script that holds the four clips.
        var audio = Obj("FootBallAudio", null, typeof(AudioSource)).AddComponent<AudioSourceFootBallScript>();
        audio.HeCai_audioclip = Resources.Load<AudioClip>("Audio/HeCai");
        audio.ShaoZi_audioclip = Resources.Load<AudioClip>("Audio/ShaoZi");
        audio.TiQiu_audioclip = Resources.Load<AudioClip>("Audio/TiQiu");
        audio.LuoDI_audioclip = Resources.Load<AudioClip>("Audio/LuoDi");
    }

    /// <summary>The 7x7 grid: cells under BG, tiles above them under Words, finished words flying to Finish.</summary>
    static void BuildWordGrid(Transform canvas)
    {
        var panel = Obj("WordPanel", canvas);
        var ui = panel.AddComponent<ReallyUI>();
        ui.lvText = Txt("LvText", panel.transform);
        ui.hongbaoText = Txt("HongBaoText", panel.transform);
        // BG and Words start with no children here; both are grid layouts with 85 by 85 cells.
        ui.bgParent = Grid("BG", panel.transform);
        ui.wordsParent = Grid("Words", panel.transform);
        ui.finishParent = Obj("Finish", panel.transform).transform;
        // Four slots in a row above the grid: local x 0, 85, 170 and 255, all at y 170 (2 * Cell).
        for (int i = 0; i < 4; i++) Obj("Slot" + i, ui.finishParent).transform.localPosition = new Vector3(i * Cell, 2 * Cell, 0);
        var finish = Img("FinishWord", panel.transform).gameObject;
        finish.AddComponent<FinishWord>();
        // FinishWord is a scene object kept inactive and used as the template finishWordPre,
        // unlike gridPre and wordPre, which come from Prefab.
        finish.SetActive(false);
        ui.finishWordPre = finish;
        ui.gridPre = Prefab(() => { var g = Img("GridBG", null).gameObject; g.AddComponent<GridBG>(); return g; });
        ui.wordPre = Prefab(() => { var w = Img("Word", null).gameObject; w.AddComponent<Word>(); return w; });
        ui.gra = canvas.GetComponent<GraphicRaycaster>();
        // GameObject.Find matches active objects by name, so this depends on the EventSystem built
        // at the start of BuildGameScene.
        ui._mEventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
    }

    static Transform Grid(string name, Transform parent)
    {
        var grid = Obj(name, parent).AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(Cell, Cell);
        return grid.transform;
    }

    static void RegisterCore()
    {
        // The device's answers: an activity, a province outside the excluded cities, no install permission yet.
        // The settings page that goAppDetailSettingIntent opens stands for the player granting it.
        StandIn.Java["com.unity3d.player.UnityPlayer.currentActivity"] = new AndroidJavaObject("android.app.Activity");
        // Keys in StandIn.Java join the Java class name and the member name.
        StandIn.Java["com.huitoos.install.GetAppTool.initGecooder"] = "浙江省";
        // Both install tool classes start out reporting lacksPermission as true.
        StandIn.Java["com.huitoos.install.Tool.lacksPermission"] = true;
        StandIn.Java["com.solrezo.install.Tool.lacksPermission"] = true;
        // The settings call sets both lacksPermission entries to false, and the chained assignment
        // makes the function itself return false.
        StandIn.Java["com.solrezo.install.Tool.goAppDetailSettingIntent"] = new Func<object[], object>(args =>
            StandIn.Java["com.huitoos.install.Tool.lacksPermission"] = StandIn.Java["com.solrezo.install.Tool.lacksPermission"] = false);

        StandIn.RegisterPrefab("UI/ShowRecordMessageCanvas", () =>
        {
            var root = Obj("ShowRecordMessageCanvas", null, typeof(Canvas));
            root.AddComponent<ShowRecordUIImageScript>().show = Txt("Text", root.transform);
            return root;
        });
        // Concatenating the enum gives its member name, so this path is "UI/UIPage/LoadingCanvas".
        StandIn.RegisterPrefab("UI/UIPage/" + UINameEnum.LoadingCanvas, () =>
        {
            var root = Obj("LoadingCanvas", null, typeof(Canvas));
            // MaxBallPos sits 600 units right of the canvas origin in local space.
            Obj("MaxBallPos", root.transform).transform.localPosition = new Vector3(600, 0, 0);
            var bar = Img("LoadingBar", root.transform).gameObject;
            // The bar's tag is "LoadScene", the same text as FirstScene.
            bar.tag = "LoadScene";
            bar.AddComponent<LoadGameScript>();
            return root;
        });
        StandIn.RegisterPrefab("UI/UIPage/" + UINameEnum.LuckTurntableCanvas, () =>
        {
            var root = Obj("LuckTurntableCanvas", null, typeof(Canvas));
            var wheel = Obj("LuckyTruntable", root.transform).AddComponent<LuckyTruntableControllerScript>();
            wheel.closeLuckyTruntable_BUT = Btn("CloseButton", wheel.transform);
            // Two sprites in this order: index 0 is UI/lucky_start, index 1 is UI/lucky_video.
            wheel.sprites = new[] { Resources.Load<Sprite>("UI/lucky_start"), Resources.Load<Sprite>("UI/lucky_video") };
            Txt("TruntableNumText", wheel.transform);
            Btn("StarBagTruntableButton", wheel.transform);
            Img("PrizeBGImage", wheel.transform);
            Txt("Text", wheel.transform, "看视频抽奖");
            return root;
        });
        StandIn.RegisterPrefab("UI/UIPage/" + UINameEnum.MyMessagePageCanvas, () =>
        {
            var root = Obj("MyMessagePageCanvas", null, typeof(Canvas));
            var page = Obj("MyMessagePage", root.transform).transform;
            var wx = page.gameObject.AddComponent<ShowMyWXMessageScript>();
            wx.userName = Txt("UserNameText", page);
            wx.image = Obj("HeadImage", page).AddComponent<RawImage>();
            wx.image.texture = Resources.Load<Texture>("UI/默认头像");
            var avatar = Obj("AvatarImage", page).AddComponent<RawImage>();
            // The avatar shares the head image's texture and is handed to ShowHeadScript as raw.
            avatar.texture = wx.image.texture;
            avatar.gameObject.AddComponent<ShowHeadScript>().raw = avatar;
            // This Image sits under an object named TaskBGImage, the same name as the task rows
            // and the task page's inner object.
            var head = Img("Image", Obj("TaskBGImage", page).transform).gameObject;
            head.AddComponent<Animator>();
            head.AddComponent<HeadShowScript>();
            Btn("GetMoneyButton", page).gameObject.AddComponent<GetMoneyButtonHomeScript>();
            Btn("GetMoneyRecordButton", page).gameObject.AddComponent<GetMoneyRecordShowUIScript>();
            return root;
        });
        StandIn.RegisterPrefab("UIPrefab/CheatsPanelCanvas", () =>
        {
            var root = Obj("CheatsPanelCanvas", null, typeof(Canvas));
            var cheats = root.AddComponent<CheatsSetScripts>();
            cheats.close_Button = Btn("CloseButton", root.transform);
            cheats.set_Button = Btn("SetButton", root.transform);
            return root;
        });
    }

    // ---- small builders ----

    public static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name);
        // SetParent with false keeps the new object's local position, rotation and scale rather
        // than its world ones.
        if (parent != null) go.transform.SetParent(parent, false);
        // Components are added after parenting, in the order given.
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    public static Text Txt(string name, Transform parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        // The text defaults to empty, so Show in Program skips it until something writes to it.
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent) => Obj(name, parent).AddComponent<Image>();

    /// <summary>An Image with a Button, as Unity makes a button.</summary>
    public static Button Btn(string name, Transform parent)
    {
        var b = Img(name, parent).gameObject.AddComponent<Button>();
        // Every button gets a child named Text, so labels share that name and are told apart by
        // path, for example BackButton/Text.
        Txt("Text", b.transform);
        return b;
    }

    /// <summary>An asset outside the scene, as a prefab field in the inspector holds.</summary>
    public static GameObject Prefab(Func<GameObject> build)
    {
        // The "N" format gives 32 hex digits with no dashes, so each call registers a fresh path
        // under prefab/, and the field keeps whatever Resources.Load returns for it.
        string path = "prefab/" + Guid.NewGuid().ToString("N");
        StandIn.RegisterPrefab(path, build);
        return Resources.Load<GameObject>(path);
    }

    /// <summary>The selected and the unselected placeholder sprite of a tab.</summary>
    public static (Sprite, Sprite) Sprites(string name) =>
        (Resources.Load<Sprite>("UI/" + name + "_select"), Resources.Load<Sprite>("UI/" + name + "_not"));
}

/*
 * Central, scene-persistent game controller. Awake starts the ad SDKs, login and static data, then
 * loads the LitJson save into private cache fields that properties such as Force, GoldNum and
 * RedPackgeNum read. Those setters write the JSON first and then update the cache. Daily counters
 * and flags are read straight from PlayerPrefs, and a default is written on the first read.
 * Setters of the daily counters call SaveEveryTaskAccomplishProgress, which recomputes daily task
 * progress. Static int flags gate splash ads: VideoTimerIEnumer restores a flag one second later
 * through Invoke. Start begins ad loading and two polling coroutines.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using Ty.WX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and never cleared. It stays null until Awake has run, so other scripts
    /// must not read it earlier.
    /// </summary>
    public static GameControllerScript Instance;
    public const int versionsDownLoad = 104;
    public static int versionsDownLoadOK;
    public static string DownLoadApkUrl;
    /// <summary>
    /// Assigned in Awake to forward to VideoTimerIEnumer. Code without a controller reference can
    /// use it to schedule the one-second flag reset. It is null before Awake.
    /// </summary>
    public static Action<KaiPingEnum> VideoTimer_Action;
    public int attackPerfect;//表示完美放大镜的道具
    public float upGolde;
    private SetGoledScript _refreshGold;
    /// <summary>
    /// Assigned in Awake to ShowAwardMessage. The RedPackgeNum setter also uses it for the
    /// daily-cap message, so it must be set before any red-packet change.
    /// </summary>
    public static Action<String> ToolMessage_Action;
    public static int WXQueryNum;
    public static int startLoadCount = 0;
    /// <summary>
    /// Looks up UnityPlayer.currentActivity once and caches it in the static field, so later calls
    /// skip the JNI lookup. It only works on Android.
    /// </summary>
    internal static AndroidJavaObject GetActivity()
    {
        if (activity == null)
        {

            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            activity = up.GetStatic<AndroidJavaObject>("currentActivity");

        }
        return activity;
    }
    static AndroidJavaObject activity=null;
#region 登陆服务器第一次调用
    HttpTool tool;
    private Action<int> maxHb;
    //返回已经抽取到的红包总数
    public int MAXTicketMoney {
        get
        {
            // A missing key is first written as 0, so the first read also creates the PlayerPrefs
            // entry. The other PlayerPrefs-backed properties below follow the same pattern with
            // their own defaults.
            if (!PlayerPrefs.HasKey("MAXTicketMoney"))
            {
                PlayerPrefs.SetInt("MAXTicketMoney", 0);
            }
            return PlayerPrefs.GetInt("MAXTicketMoney");
        }
        set
        {
            PlayerPrefs.SetInt("MAXTicketMoney", value);
        }
    }
    /// <summary>
    /// The setter stores the value and then asks any open money panels to refresh. The panels are
    /// found by their "(Clone)" instance names, so renaming those prefabs silently stops the
    /// refresh.
    /// </summary>
    public int TicketMoney
    {
        get {
            if (!PlayerPrefs.HasKey("TicketMoney"))
            {
                PlayerPrefs.SetInt("TicketMoney", 0);
            }
            return PlayerPrefs.GetInt("TicketMoney");
        }
        set {
            
            PlayerPrefs.SetInt("TicketMoney", value);
            if (GameObject.Find("GetMoneyLooKVideoPanelCanvas(Clone)")!= null)
            {
                GetMoneyXianZhiLookVideo.GetMoneyXianZhiLookVideo_Action();
            }
            if (GameObject.Find("GetMoney(Clone)") != null)
            {
                GetMoneyMessagerScript.RefreshTicket_Action();
            }
        }
    }
#endregion
    //看视频的总次数
    public static int TotalVideoNumber
    {
        get {
            if (!PlayerPrefs.HasKey("TotalVideoNumber"))
            {
                PlayerPrefs.SetInt("TotalVideoNumber", 0);
            }
            return PlayerPrefs.GetInt("TotalVideoNumber");
        }
        set {
            PlayerPrefs.SetInt("TotalVideoNumber", value);
        }
    }
    //当日最大看视频次数
    public static int ThisTotalVideoNumber {
        get {
            if (!PlayerPrefs.HasKey("ThisTotalVideoNumber"))
            {
                // The first read seeds this daily cap with 30. Most other counters here start at
                // 0.
                PlayerPrefs.SetInt("ThisTotalVideoNumber", 30);
            }
            return PlayerPrefs.GetInt("ThisTotalVideoNumber");
        }
        set {
            PlayerPrefs.SetInt("ThisTotalVideoNumber", value);
        }
    }
    //延时1秒后恢复对应广告的加载条件
    public void VideoTimerIEnumer(KaiPingEnum king)
    {
        switch (king)
        {
            case KaiPingEnum.splash:
                Invoke("Splash",1);
                break;
            case KaiPingEnum.expressFeed:
                Invoke("ExpressFeed",1);
                break;
            case KaiPingEnum.fullScreen:
                Invoke("FullScreen", 1);
                break;
            case KaiPingEnum.expressReward:
                Invoke("ExpressReward", 1);
                break;
            case KaiPingEnum.wxLogin:
                Invoke("wxLogin", 1);
                break;                                            
            default:
                break;
        }
    }
    //开屏广告的加载始化条件
    public static int _splash = 1;
    /// <summary>
    /// These flags, together with _splash above, are 1 when that kind may load. Code sets one to 0
    /// while it is in use, and the method of the same name below restores 1. ShowSplashAd checks
    /// all of them except _expressFeed.
    /// </summary>
    public static int _expressFeed = 1;
    public static int _fullScreen = 1;
    public static int _expressReward = 1;
    public static int _wxLogin = 1;
    /// <summary>
    /// This and the four methods below are Invoke targets. Each restores one flag and logs all five
    /// flags.
    /// </summary>
    public void Splash() {
        _splash = 1;
        Debug.Log("_splash:" + _splash.ToString() + "  _expressFeed:" + _expressFeed.ToString() + " _fullScreen:" + _fullScreen
            .ToString() + " _expressReward:" + _expressReward.ToString() + "_wxLogin" + _wxLogin.ToString());
    }
    public void ExpressFeed()
    {
        _expressFeed = 1;
        Debug.Log("_splash:" + _splash.ToString() + "  _expressFeed:" + _expressFeed.ToString() + " _fullScreen:" + _fullScreen
            .ToString() + " _expressReward:" + _expressReward.ToString() + "_wxLogin" + _wxLogin.ToString());
    }
    public void FullScreen()
    {
        _fullScreen = 1;
        Debug.Log("_splash:" + _splash.ToString() + "  _expressFeed:" + _expressFeed.ToString() + " _fullScreen:" + _fullScreen
            .ToString() + " _expressReward:" + _expressReward.ToString() + "_wxLogin" + _wxLogin.ToString());
    }
    public void ExpressReward()
    {
        _expressReward = 1;
        Debug.Log("_splash:" + _splash.ToString() + "  _expressFeed:" + _expressFeed.ToString() + " _fullScreen:" + _fullScreen
            .ToString() + " _expressReward:" + _expressReward.ToString() + "_wxLogin" + _wxLogin.ToString());
    }
    public void wxLogin()
    {
        _wxLogin = 1;
        Debug.Log("_splash:" + _splash.ToString() + "  _expressFeed:" + _expressFeed.ToString() + " _fullScreen:" + _fullScreen
            .ToString() + " _expressReward:" + _expressReward.ToString() + "_wxLogin" + _wxLogin.ToString());
    }

    //切回游戏自动结束任务
    void OnApplicationPause(bool pause) //应用程序暂停
    {
        //当游戏切换到后台时、锁屏、来电接听时调用OnApplicationPause，该方法中的参数为true代表暂停，false代表取消暂停。
         UnityDoDesSingle<DownLoadTaskTool>.Get.JudgeTask();
        // JudgeTask runs on both pause and resume. The award block runs only on resume and only
        // until the MiJiSetOk key exists. If JudgeInstall returns false, it shows the award page,
        // sets the key so this pays once, and adds 200 red-packet coins.
        if (!pause && PlayerPrefs.HasKey("MiJiSetOk") == false)
        {
            if (!JudgeInstall())
            {
                ShowGetAwardScript ss = Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage")).GetComponent<ShowGetAwardScript>();
                ss.count = 1;
                ss.awardNumber = 200;
                PlayerPrefs.SetInt("MiJiSetOk", 1);
                // This goes through the RedPackgeNum setter. The 200 therefore counts toward
                // Today_GetHBNum and is refused if the daily total would exceed 10000. MiJiSetOk
                // is already stored either way.
                RedPackgeNum += 200;
            }           
        }
    }
    /// <summary>
    /// The splash ad loads only when the four checked flags are 1. Clearing _splash afterwards
    /// makes further calls do nothing until Splash() restores it, for example through
    /// VideoTimerIEnumer(KaiPingEnum.splash).
    /// </summary>
    public void ShowSplashAd()
    {
        //第一次加载开屏广告的条件
        if (_splash == 1 && _fullScreen == 1 && _expressReward == 1 && _wxLogin == 1)
        {
            Debug.Log("开屏广告开始展示了___________________________");
            CSJAdvController._instance.LoadSplashAd();
            Debug.Log("运行");

            _splash = 0;
            Debug.Log("_splash:" + _splash.ToString() + "  _expressFeed:" + _expressFeed.ToString() + " _fullScreen:" + _fullScreen
                .ToString() + " _expressReward:" + _expressReward.ToString() + "_wxLogin" + _wxLogin.ToString());  
        }
    }
    /// <summary>
    /// Calls a static Java method lacksPermission with the activity from YLBAdManager and returns
    /// its boolean. It is Android only.
    /// </summary>
    public bool JudgeInstall()
    {
       AndroidJavaClass jb = new AndroidJavaClass("com.huitoos.install.Tool");
        return jb.CallStatic<bool>("lacksPermission",YLBAdManager.GetActivity());
    }
    /// <summary>
    /// 飞行距离
    /// </summary>
    public int FlyDistance { get; set; }
    //飞行距离换的金币数量=距离*（0.4+加成）
    /// <summary>
    /// 飞行距离换取的金币
    /// </summary>
    public int AGetGold
    {
        get
        {
            // Example: FlyDistance 100 with upGolde 0.1 gives 100 × 0.5 = 50. The int cast
            // truncates, so 101 × 0.45 = 45.45 becomes 45.
            return (int)(FlyDistance * (0.4f + upGolde));
        }
    }
    //刷新金币量
    public SetGoledScript RefreshGold
    {
        get
        {
            // The lookup is cached after the first use. Unity's null check is also true for a
            // destroyed object, so after a scene reload it searches again. The path must exist in
            // the active scene.
            if (_refreshGold == null)
            {
                _refreshGold= GameObject.Find("GameSceneCanvas/Up/GoldBGImage").GetComponent<SetGoledScript>();
            }
            return _refreshGold;
        }
    }
    //得到红包的标致，在服务器为总的得到红包的次数
    public static int CreatRedPackageGetMoneyCount
    {
        get {
            if (!PlayerPrefs.HasKey("CreatRedPackageGetMoneyCount"))
            {
                PlayerPrefs.SetInt("CreatRedPackageGetMoneyCount", 0);
            }
            return PlayerPrefs.GetInt("CreatRedPackageGetMoneyCount");
        }
        set {
            PlayerPrefs.SetInt("CreatRedPackageGetMoneyCount", value);
        }
    }
    /// <summary>
    /// 显示红包币任务的提示信息
    /// </summary>
    /// <param name="messageStr"></param>
    public void ShowAwardMessage(String messageStr)
    {
        // Any earlier message canvas is removed before a new one is created, so a new message
        // replaces the old one instead of stacking.
        if (GameObject.Find("ShowRecordMessageCanvas(Clone)")!=null)
        {
            Destroy(GameObject.Find("ShowRecordMessageCanvas(Clone)"));
        }
        ShowRecordUIImageScript mes = Instantiate(Resources.Load<GameObject>("UI/ShowRecordMessageCanvas")).GetComponent<ShowRecordUIImageScript>();
        mes.ShowRecordMessageStr = messageStr;
    }
    /// <summary>
    /// The order matters. Instance is assigned only after the SDK, login and web-data calls.
    /// StartDataJson runs last, after StaticData.Start and CreatJson, because it reads the
    /// StaticData task tables and the JSON save.
    /// </summary>
    private void Awake()
    {
        startLoadCount = 1;
        UnityDoDesSingle<SigMobAdManager>.Get.Init();
        //加载开屏广告
        CSJAdvController._instance.LoadSplashAd();   
        //获得推荐数据
        //获得游戏开始时推荐的价
        GetWEBDataScript.GetRecommendJsonData.Init_GetWEBDataScript(this);

        #region  登陸
        HttpTool.httpTool.AdSLogin();
        #endregion
        //调用主线程执行
        VideoTimer_Action = (KaiPingEnum a) =>
        {
            VideoTimerIEnumer(a);
        };
        ToolMessage_Action = (message) => {

            ShowAwardMessage(message);
        };
        Application.targetFrameRate = 60; // 帧率刷新频率60次/秒
        Instance = this;
        // The object survives scene loads, so the cached fields and the coroutines started in
        // Start keep running after GameScene loads.
        DontDestroyOnLoad(this.gameObject);
        LoadStaticData data = new LoadStaticData();
        data.init();
        StaticData.Start(data);
        //创建JSON文件
        MyToolsScript.Instance.CreatJson();
        //处理JSON文件的本地时间计数
        StartDataJson();

    }

    /// <summary>
    /// 友盟统计是否已开启,开启后会一直保存
    /// </summary>
    public int UMStarOPne
    {
        get {
           // The default of 0 comes from GetInt. Unlike most properties here, no key is written on
           // the first read.
           return PlayerPrefs.GetInt("UMStarOPne", 0);
        }
        set {
            PlayerPrefs.SetInt("UMStarOPne", value);
        }
    }
    /// <summary>
    /// Polls once per second. While the token is not "00000", it calls WXQuery on each tick. Once
    /// WXQueryNum is above 0, it stores UMStarOPne = 1, initialises StatisticsManager and stops
    /// itself by name. The stop takes effect at the following yield. WXQueryNum is not changed in
    /// this class.
    /// </summary>
    System.Collections.IEnumerator weatherOpenUM()
    {
        while (true)
        {
            if (WXMenagerScript.WXToken != "00000")
            {
                HttpTool.httpTool.WXQuery(null);
                if (WXQueryNum > 0)
                {
                    UMStarOPne = 1;
                    UnityDoDesSingle<StatisticsManager>.Get.Init();
                    Debug.Log("友盟开启1212121");
                    StopCoroutine("weatherOpenUM");
                }
            }                      
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// 进入游戏后加载的方法
    /// </summary>
    void Start()
    {
        //判断用户是否在近半小时进入过定位
        UnityDoDesSingle<LocationTool>.Get.GetCanOpenDownLoadTask();
        //开始一直向服务器传回点击的红包总量
        StartCoroutine("UpRedMoneyHB");
        //刷新服务器里的文本内容和广告的显示
        HttpTool.httpTool.RefreshWebData(new Action(()=> {
            UnityDoDesSingle<AdManager>.Get.LoadRewardAd();

        }));
        //刷新服务器APK连接的总量
        HttpTool.httpTool.RefreshApk();
        #region  刷新广告
        //加载奖励视频广告（黑马）
        CSJAdvController._instance.LoadExpressRewardAd();      

        //加载奖励视频广告（ULH穿山甲）
        ULHRewardVideo._instance.LoadRewardVideoAd();

        //加载奖励视频广告（ylb优量汇）
        YLBAdManager._instance.LoadRewardVideoAd();

        UnityDoDesSingle<KsAdManager>.Get.LoadRewardVideoAd();
        #endregion


        // The object named "GameController" must carry an HttpTool component. The tool is used
        // right below for the WeChat profile and red-packet maximum requests.
        tool = GameObject.Find("GameController").GetComponent<HttpTool>();
        //得到微信用户的头像和用户名
        if (WXMenagerScript.WXToken != "00000")
        {
            // Clearing _wxLogin blocks ShowSplashAd until wxLogin() sets it back to 1, for example
            // through VideoTimerIEnumer(KaiPingEnum.wxLogin).
            _wxLogin = 0;
            Debug.Log("_splash:" + _splash.ToString() + "  _expressFeed:" + _expressFeed.ToString() + " _fullScreen:" + _fullScreen
                .ToString() + " _expressReward:" + _expressReward.ToString() + "_wxLogin" + _wxLogin.ToString());
            tool.WXSion("");
            maxHb = (max) => { 
            
            };
            tool.GetHBMaxNumber(maxHb);
        }
        // Statistics start in one of two ways: directly when an earlier run stored 1, or later
        // from weatherOpenUM once the WeChat query reports a positive count.
        if (UMStarOPne == 0)
        {
            StartCoroutine("weatherOpenUM");
        }
        if (UMStarOPne == 1)
        {
            UnityDoDesSingle<StatisticsManager>.Get.Init();
            Debug.Log("友盟开启");
        }
    }
    //上传红包数量的间隔
    float timeCD = 300;
    /// <summary>
    /// 定时上传玩家的红包数量
    /// </summary>
    /// <returns></returns>
    IEnumerator UpRedMoneyHB() {
        // The wait comes first, so the first upload happens 300 seconds after Start and then every
        // 300 seconds. Each upload sends the RedPackgeNum value current at that moment.
        while (true)
        {
            yield return new WaitForSeconds(timeCD);
            HttpTool.httpTool.UploadingHbMoney(RedPackgeNum);
        }
    }
#region 游戏记录的数据
    /// <summary>
    /// On the first run, with no StarLitJsonDate key, it seeds the save: stat levels at 1, gold and
    /// red packets at 0, line and daily task arrays zeroed, and the daily counters reset. On every
    /// run it then loads the save into the cache fields.
    /// </summary>
    public void StartDataJson()
    {
        Debug.Log("!!!!!!!!!!!!初始化游戏数据111");
        //还没有记录进行记录
        if (!PlayerPrefs.HasKey("StarLitJsonDate"))
        {
            Debug.Log("!!!!!!!!!!!!初始化游戏数据");
            //记录离线放大器
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.OFFLine, 1);
            //记录力量等级
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ForceLevel, 1);
            //记录速度等级
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.SpeedLevel, 1);
            //记录弹性等级 
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ElasticityLevel, 1);
            //记录玩家等级
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.Level, 1);
            //记录金币的数量
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.GoldNum, 0);
            //记录红包的数量
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, 0);

            
            //记录主线任务
            int num = StaticData.Ins.LinetaskdateDataAutoDate.Count;
            // Array lengths come from the task table sizes, so the save has one entry per
            // configured task.
            int[] intArr = StartJsonTaskDataInt(num);
            double[] doublesArr = StartJsonTaskDataDouble(num);
                MyToolsScript.Instance.JsonController.SaveDateToLitJson(num, intArr, JsonDateNameEnum.lineArr, doublesArr);
            //记录每日刷新
            EveryDayRefresh();

            // Only the key's presence is tested, so the stored text does not matter. Setting it
            // last means a run that stops before this line seeds the save again on the next
            // launch.
            PlayerPrefs.SetString("StarLitJsonDate", "sss");
        }
        //读取Json数据
       SaveJsonScripts json= MyToolsScript.Instance.JsonController.ReadLitJson();

        // The property getters read only these fields. Before this point Force, GoldNum,
        // RedPackgeNum and the rest return 0.
        _force = json.ForceLevel;
        _speed = json.SpeedLevel;
        _elastic = json.ElasticityLevel;
        _goldNum = json.GoldNum;
        _levelNum = json.Level;
        _offLineNum = json.OFFLine;
        _redPackgeNum = json.RedPackge;
    }
    /// <summary>
    /// 记录红包足球连续点击区域的记录保存次数
    /// </summary>
    public int ContinuueFootBall {
        get {
            if (!PlayerPrefs.HasKey("ContinuueFootBall"))
            {
                PlayerPrefs.SetInt("ContinuueFootBall", 0);
            }
            return PlayerPrefs.GetInt("ContinuueFootBall", 0);
        }
        set {
            PlayerPrefs.SetInt("ContinuueFootBall", value);           
        }
    }
    /// <summary>
    /// 每日更新
    /// </summary>
    public void EveryDayRefresh()
    {
        //每日任务
        int num = StaticData.Ins.DailytaskDataAutoData.Count;
        int[] intArr = StartJsonTaskDataInt(num);
        double[] doublesArr = StartJsonTaskDataDouble(num);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(num, intArr, JsonDateNameEnum.evelyDayArr, doublesArr);

        OnDayAccomplishLevel = 0;
        OnDayLookVideNum = 0;
        OnDayWeatherSingin = 0;
        OnDayLuckyNum = 0;
        OnDayButtonLookVideo = 0;

        ThreeAwardGetBut = 10;
        EnghtAwardGetBut = 3;
        SiexAwardGetBut = 5;
        TenAwardGetBut = 1;

        PlayerPrefs.SetInt("getAwardCountOnLine",1);
        PlayerPrefs.DeleteKey("OnLineDownTimeGetAward");

        PlayerPrefs.SetInt("LuckyDrowNumber", 10);
        GetMoneyMessagerScript.WeatherGetMoney_Today = 0;
        Today_GetHBNum = 0;
        PlayGameUIScript.Level_TodayMaxNum = 60;
        OnLineTimeManagerScript.OnLineGetAwardCount = 0;

    }
    /// <summary>
    /// Returns a zero-filled array of length num. A num of 0 gives an empty array. The int version
    /// below works the same way.
    /// </summary>
    double[] StartJsonTaskDataDouble(int num)
    {
        double[] doubleArr = new double[num];
        for (int i = 0; i < num; i++)
        {
            doubleArr[i] = 0;
        }
        return doubleArr;
    }
    int[] StartJsonTaskDataInt(int num)
    {
        int[] intArr = new int[num];
        for (int i = 0; i < num; i++)
        {
            intArr[i] = 0;
        }
        return intArr;
    }
    private int _force;
    private int _speed;
    private int _elastic;
    private int _goldNum;
    private int _levelNum;
    private int _offLineNum;
    private int _redPackgeNum;
    /// <summary>
    /// 力量等级
    /// </summary>
    public int Force
    {
        get
        {
            return _force;
        }
        set
        {
            // The JSON is written before the cache. Speed, Elastic, LevelNum and OFFLineNum follow
            // the same save-then-cache pattern.
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ForceLevel, value);
            _force = value;
        }
    }
    /// <summary>
    /// 速度
    /// </summary>
    public int Speed
    {
        get
        {
            return _speed;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.SpeedLevel, value);
            _speed = value;
        }
    }
    /// <summary>
    /// 弹性
    /// </summary>
    public int Elastic
    {
        get
        {
            return _elastic;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ElasticityLevel, value);
            _elastic = value;
        }
    }
    /// <summary>
    /// 金币数量
    /// </summary>
    public int GoldNum
    {
        get
        {
            return _goldNum;
        }

        set
        {       
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.GoldNum, value);
            _goldNum = value;
           // The gold display is refreshed only inside GameScene and only when Up/GoldBGImage
           // exists. "GameSceneCanvas" itself must be findable there.
           if(SceneManager.GetActiveScene().name== "GameScene" && GameObject.Find("GameSceneCanvas").transform.Find("Up/GoldBGImage") != null)
            {
                GameObject.Find("GameSceneCanvas").transform.Find("Up/GoldBGImage").GetComponent<SetGoledScript>().RefreshGoldNum();
            }
        }
    }
    /// <summary>
    /// 玩家等级
    /// </summary>
    public int LevelNum
    {
        get
        {
            return _levelNum;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.Level, value);
            _levelNum = value;
        }
    }
    /// <summary>
    /// 离线奖励等级
    /// </summary>
    public int OFFLineNum
    {
        get
        {
            return _offLineNum;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.OFFLine, value);
            _offLineNum = value;
        }
    }
    /// <summary>
    /// 今日已获得的红包币数量
    /// </summary>
    public int Today_GetHBNum
    {
        get {
            if (!PlayerPrefs.HasKey("Today_GetHBNum"))
            {
                PlayerPrefs.SetInt("Today_GetHBNum", 0);
            }
            return PlayerPrefs.GetInt("Today_GetHBNum");
        }
        set {
            PlayerPrefs.SetInt("Today_GetHBNum", value);
        }
    }
    /// <summary>
    /// 红包币的总数量
    /// </summary>
    public int RedPackgeNum
    {
        get
        {
            return _redPackgeNum;
        }
        set
        {
            // When countRedPackgeNum is non-zero, the else branch skips the daily tally and cap
            // for this one assignment and then resets the flag.
            if (countRedPackgeNum == 0)
            {
                Debug.Log("今日已经获得的红包币数量: " + Today_GetHBNum);
                // RedPackgeNum still returns the old value here because _redPackgeNum is updated
                // later. Example: today 9900, old 500, new 700 gives a delta of 200 and a total of
                // 10100, which is over 10000. The tally rolls back to 9900, the message shows and
                // nothing is stored. A new value of 550 gives 9950 and is saved. Decreases lower
                // the tally.
                Today_GetHBNum = Today_GetHBNum + (value - RedPackgeNum);
                if (Today_GetHBNum > 10000)
                {
                    Today_GetHBNum = Today_GetHBNum - (value - RedPackgeNum);
                    ToolMessage_Action("已到每日红包币获取上限!");
                    return;
                }
                else {
                    _redPackgeNum = value;
                    MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, value);
                    //刷新红包币数量

                    if (SceneManager.GetActiveScene().name == SceneNameEnum.GameScene.ToString())
                    {
                        if (GameObject.Find("MyMessagePageCanvas(Clone)") != null)
                        {
                            GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                            SetRedPackgeScript.refreshRedPackage_Action();
                        }
                        else
                        {
                            GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                        }
                    }
                }
            }
            else
            {
                _redPackgeNum = value;
                MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, value);
                //刷新红包币数量

                if (SceneManager.GetActiveScene().name == SceneNameEnum.GameScene.ToString())
                {
                    if (GameObject.Find("MyMessagePageCanvas(Clone)") != null)
                    {
                        GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                        SetRedPackgeScript.refreshRedPackage_Action();
                    }
                    else
                    {
                        GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                    }
                }
                // The flag is reset after a single bypassed assignment. Every later change goes
                // through the cap again until some code sets it non-zero.
                countRedPackgeNum = 0;
            }
            
            Debug.Log(" 当前红包币的数量:" + RedPackgeNum);
        }
    }
   
#endregion
    #region 足球红包点击移动的状态
    bool footBallMove;
    /// <summary>
    /// 足球红包开始被点击移动
    /// </summary>
    public bool FootBallMove
    {
        get
        {
            return footBallMove;
        }
        set
        {
            footBallMove = value;
        }
    }
    #endregion
    /// <summary>
    /// 看视频的次数
    /// </summary>
    public int OnDayAccomplishLevel  {
        get {
            if (!PlayerPrefs.HasKey("OnDayAccomplishLevel"))
            {
                // Unlike the other daily counters, the first read defaults to 2.
                PlayerPrefs.SetInt("OnDayAccomplishLevel", 2);
            }
            return PlayerPrefs.GetInt("OnDayAccomplishLevel");
        }
        set
        {
            PlayerPrefs.SetInt("OnDayAccomplishLevel", value);
            // Zero skips the progress recompute, which lets EveryDayRefresh reset this counter
            // without running it.
            if (PlayerPrefs.GetInt("OnDayAccomplishLevel") != 0)
            {
                SaveEveryTaskAccomplishProgress();
            }
        }
    }
    /// <summary>
    /// 转盘抽奖次数
    /// </summary>
    public int  OnDayLuckyNum
    {
        get {
            if (!PlayerPrefs.HasKey("OnDayLuckyNum"))
            {
                PlayerPrefs.SetInt("OnDayLuckyNum", 0);
            }
            return PlayerPrefs.GetInt("OnDayLuckyNum");
        }
        set {
            PlayerPrefs.SetInt("OnDayLuckyNum", value);
            // Every assignment re-evaluates all daily tasks and may rebuild an open task page.
            SaveEveryTaskAccomplishProgress();
        }
    }
    /// <summary>
    /// 每天点击黑洞屏障看视频的次数
    /// </summary>
    public int OnDayLookVideNum {
        get {
            if (!PlayerPrefs.HasKey("OnDayLookVideNum"))
            {
                PlayerPrefs.SetInt("OnDayLookVideNum", 0);
            }
            return PlayerPrefs.GetInt("OnDayLookVideNum");
        }
        set {
            PlayerPrefs.SetInt("OnDayLookVideNum", value);
            SaveEveryTaskAccomplishProgress();
        }
    }
    /// <summary>
    /// 每天签到状态
    /// </summary>
    public int OnDayWeatherSingin {
        get {
            if (!PlayerPrefs.HasKey("OnDayWeatherSingin"))
            {
                PlayerPrefs.SetInt("OnDayWeatherSingin", 0);
            }
            return PlayerPrefs.GetInt("OnDayWeatherSingin");
        }
        set {
            if (!PlayerPrefs.HasKey("OnDayWeatherSingin"))
            {
                PlayerPrefs.SetInt("OnDayWeatherSingin", 0);
            }
            PlayerPrefs.SetInt("OnDayWeatherSingin", value);
            SaveEveryTaskAccomplishProgress();
        }
    }
    /// <summary>
    /// 每天点击视频道具获得红包币
    /// </summary>
    public int OnDayButtonLookVideo
    {
        get
        {
            if (!PlayerPrefs.HasKey("OnDayButtonLookVideo"))
            {
                PlayerPrefs.SetInt("OnDayButtonLookVideo", 0);
            }
            return PlayerPrefs.GetInt("OnDayButtonLookVideo");
        }
        set
        {
            PlayerPrefs.SetInt("OnDayButtonLookVideo", value);
            SaveEveryTaskAccomplishProgress();
        }
    }
    /// <summary>
    /// 有新的任务完成
    /// </summary>
    public int HaveNewTaskAccomplish
    {
        get
        {
            if (!PlayerPrefs.HasKey("HaveNewTaskAccomplish")){
                // The default of 1 applies only before the first save.
                // SaveEveryTaskAccomplishProgress overwrites it with a count of newly completed
                // tasks.
                PlayerPrefs.SetInt("HaveNewTaskAccomplish", 1);
            }
            return PlayerPrefs.GetInt("HaveNewTaskAccomplish");
        }
        set
        {
            PlayerPrefs.SetInt("HaveNewTaskAccomplish", value);            
        }
    }
    /// <summary>
    /// 主线任务完成
    /// </summary>
    /// <returns></returns>
    public int HaveNewLineTaskAccomplish{
        get
        {
            if (!PlayerPrefs.HasKey("HaveNewLineTaskAccomplish"))
            {
                PlayerPrefs.SetInt("HaveNewLineTaskAccomplish", 0);
            }
            return PlayerPrefs.GetInt("HaveNewLineTaskAccomplish");
        }
        set
        {
            if (!PlayerPrefs.HasKey("HaveNewLineTaskAccomplish"))
            {
                PlayerPrefs.SetInt("HaveNewLineTaskAccomplish", 0);
            }
            PlayerPrefs.SetInt("HaveNewLineTaskAccomplish", value);
            
        }
    }
    

    /// <summary>
    /// 保存进度
    /// </summary>
    /// 游戏中完成一次就保存一次进度
    public void SaveEveryTaskAccomplishProgress()
    {
        // Reads the daily array from JSON and looks up each task's type by its id. Types 0 to 3
        // use OnDayAccomplishLevel, OnDayWeatherSingin, OnDayLuckyNum and OnDayLookVideNum, and
        // progress is count ÷ task level. Tasks whose stored progress is 1.25 or above keep their
        // state.
        EveryDayTaskClass[] everyDayTaskArr = MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr;
        
        HaveNewTaskAccomplish = 0;
        
        for (int i = 0; i < everyDayTaskArr.Length; i++)
        {
            //任务类型
            int type = StaticData.Ins.DailytaskDataAutoData[everyDayTaskArr[i].id].tasktype;
          
            switch (type)
            {            
                case 0:
                    // Example with level 2: a count of 1 gives 0.5, which is saved. A count of 2
                    // gives 1, which is clamped to 1 and adds one to HaveNewTaskAccomplish.
                    double progress_ = 1.0f / StaticData.Ins.DailytaskDataAutoData[everyDayTaskArr[i].id].level * OnDayAccomplishLevel;
                    //之前任务的状态不是以领取的状态
                    if (everyDayTaskArr[i].progress < 1.25)
                    {
                        //奖励领取状态改为完成状态
                        if (progress_ >= 1)
                        {
                            progress_ = 1;
                            HaveNewTaskAccomplish = HaveNewTaskAccomplish + 1;
                        }
                        everyDayTaskArr[i].progress = progress_;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDayTaskArr[i].id, TaskDataEnum.progress, progress_);
                    }
                    break;
                case 1:
                    double progressSingIn = 1.0f / StaticData.Ins.DailytaskDataAutoData[everyDayTaskArr[i].id].level * OnDayWeatherSingin;
                    //之前任务的状态不是以领取的状态
                    if (everyDayTaskArr[i].progress < 1.25)
                    {
                        //奖励领取状态改为完成状态
                        if (progressSingIn >= 1)
                        {
                            progressSingIn = 1;
                            HaveNewTaskAccomplish = HaveNewTaskAccomplish + 1;
                        }
                        everyDayTaskArr[i].progress = progressSingIn;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDayTaskArr[i].id, TaskDataEnum.progress, progressSingIn);
                    }
                    break;
                case 2:
                    double progressLucky = 1.0f / StaticData.Ins.DailytaskDataAutoData[everyDayTaskArr[i].id].level * OnDayLuckyNum;
                    //之前任务的状态不是以领取的状态
                    if (everyDayTaskArr[i].progress < 1.25)
                    {
                        //奖励领取状态改为完成状态
                        if (progressLucky >= 1)
                        {
                            progressLucky = 1;
                            HaveNewTaskAccomplish = HaveNewTaskAccomplish + 1;
                        }
                        everyDayTaskArr[i].progress = progressLucky;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDayTaskArr[i].id, TaskDataEnum.progress, progressLucky);
                    }
                    break;
                case 3:
                    double progresslook = 1.0f / StaticData.Ins.DailytaskDataAutoData[everyDayTaskArr[i].id].level * OnDayLookVideNum;
                    //之前任务的状态不是以领取的状态
                    if (everyDayTaskArr[i].progress < 1.25)
                    {
                        //奖励领取状态改为完成状态
                        if (progresslook >= 1)
                        {
                            progresslook = 1;
                            HaveNewTaskAccomplish = HaveNewTaskAccomplish + 1;
                        }
                        everyDayTaskArr[i].progress = progresslook;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDayTaskArr[i].id, TaskDataEnum.progress, progresslook);
                    }
                    break;
                //全部设置为已完成不可领取状态
                case 4:
                    
                    
                    // Type 4 tasks are written as 1.1 on every pass. They are counted as new
                    // unless their stored progress equals 1.3f.
                    MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDayTaskArr[i].id, TaskDataEnum.progress, 1.1f);
                    if (everyDayTaskArr[i].progress != 1.3f)
                    {
                        HaveNewTaskAccomplish = HaveNewTaskAccomplish + 1;
                    }
                    break;          
                default:
                    break;
            }
        }
        // If the task page is open, its list is rebuilt from the JSON just written.
        if (GameObject.Find("TaskPageCanvas(Clone)") != null)
        {
            //刷新任务列表Json数据
            GameObject.Find("TaskPageCanvas(Clone)/TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>().CreatTaskList();
        }
        
    }
    /// <summary>
    /// 主线任务的进度
    /// </summary>
    public void LineTaskProgress()
    {
        // The line-task table is walked with keys 1 through Count, and the zero-based lineArr uses
        // i-1. A task counts once player level minus one reaches its level and its progress is not
        // 1.3f. Example: level 5 counts tasks of level 4 or less. Progress is set in the array
        // just read; no save is called here.
        LineTaskClass[] lineArr = MyToolsScript.Instance.JsonController.ReadLitJson().lineArr;

        HaveNewLineTaskAccomplish = 0;
        for (int i = 1; i < StaticData.Ins.LinetaskdateDataAutoDate.Count+1; i++)
        {
            if ((_levelNum-1) >= StaticData.Ins.LinetaskdateDataAutoDate[i].level)
            {
                if (lineArr[i-1].progress != 1.3f)
                {
                    lineArr[i-1].progress = 1;
                    HaveNewLineTaskAccomplish++;
                }
            }
        }
    }
    #region 红包币翻倍系数的领取次数
    /// <summary>
    /// 红包币翻倍3倍次数
    /// </summary>
    public int ThreeAwardGetBut {
        get {
            if (!PlayerPrefs.HasKey("ThreeAwardGetBut"))
            {
                // The first read seeds 10 uses of the triple multiplier. EveryDayRefresh restores
                // the same value each day.
                PlayerPrefs.SetInt("ThreeAwardGetBut", 10);
            }
            return PlayerPrefs.GetInt("ThreeAwardGetBut");
        }
        set {
            PlayerPrefs.SetInt("ThreeAwardGetBut", value);
        }
    }
    /// <summary>
    /// 红包币翻倍5倍次数
    /// </summary>
    public int SiexAwardGetBut
    {
        get
        {
            // The stored key is "FiveAwardGetBut", not the property name. Changing it loses saved
            // counts.
            if (!PlayerPrefs.HasKey("FiveAwardGetBut"))
            {
                PlayerPrefs.SetInt("FiveAwardGetBut", 5);
            }
            return PlayerPrefs.GetInt("FiveAwardGetBut");
        }
        set
        {
            PlayerPrefs.SetInt("FiveAwardGetBut", value);
        }
    }
    /// <summary>
    /// 红包币翻倍8倍
    /// </summary>
    public int EnghtAwardGetBut
    {
        get
        {
            // The stored key is "FourAwardGetBut" even though this property is the eightfold
            // quota. Keep the key when renaming.
            if (!PlayerPrefs.HasKey("FourAwardGetBut"))
            {
                PlayerPrefs.SetInt("FourAwardGetBut", 3);
            }
            return PlayerPrefs.GetInt("FourAwardGetBut");
        }
        set
        {
            PlayerPrefs.SetInt("FourAwardGetBut", value);
        }
    }
    /// <summary>
    /// 红包币翻倍10倍
    /// </summary>
    public int TenAwardGetBut
    {
        get
        {
            if (!PlayerPrefs.HasKey("TenAwardGetBut"))
            {
                PlayerPrefs.SetInt("TenAwardGetBut", 1);
            }
            return PlayerPrefs.GetInt("TenAwardGetBut");
        }
        set
        {
            PlayerPrefs.SetInt("TenAwardGetBut", value);
        }
    }
    #endregion
    #region    按键命令
    /// <summary>
    /// Loads GameScene by name. This controller persists through the load, so its state and
    /// coroutines carry over.
    /// </summary>
    public void LoadGameScenePlay() {
        SceneManager.LoadScene("GameScene");
    }
    /// <summary>
    /// A non-zero value lets the next RedPackgeNum assignment skip the daily tally and the 10000
    /// cap. The setter then resets it to 0.
    /// </summary>
    public static int countRedPackgeNum = 0;
    #endregion
}

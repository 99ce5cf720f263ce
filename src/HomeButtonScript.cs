/*
 * Manages the home screen's four bottom tabs and the upgrade button on an attribute panel.
 * HomeButtonScript keeps at most one of three pages (task, my message, recommend) open. Each tab
 * handler checks its guards, swaps tab sprites, destroys the other open page and creates its own;
 * the football tab only closes the open page. UpAttributeScript spends gold on its panel's
 * attribute when GoldNum covers AttributeScript.goldNum, otherwise starts a rewarded video. It
 * seeds per-attribute video counters in PlayerPrefs on Start and greys or restyles the button when
 * gold is short.
 */
using UnityEngine;
using UnityEngine.UI;
public class HomeButtonScript : MonoBehaviour {
    /// <summary>
    /// Tab identities for SetButSprite; in declaration order they map to slots 0 to 3 of
    /// sprite_Arr.
    /// </summary>
    enum HomeButtonEnum {
        FOOBALL,
        TASK,
        MYMENSSAGE,
        TUIJIAN
    }

    /// <summary>
    /// 进入足球舞台的按钮
    /// </summary>
    public Transform footBall;
    /// <summary>
    /// 任务界面
    /// </summary>
    public Transform taskPage;
    /// <summary>
    /// 我的按钮
    /// </summary>
    public Transform myMessagePage;

    /// <summary>
    /// Recommend tab; Start hides it when GetRecommendJsonData.JsonData_arr is null.
    /// </summary>
    public Transform tuiJian;
    /// <summary>
    /// 图片图集
    /// </summary>
    public Sprite footBall_Sprite, task_Sprite, myMessage_Sprite, tuijian_Sprite;
    /// <summary>
    /// Unselected counterparts of the four sprites above, used by SetButSprite for every tab except
    /// the chosen one.
    /// </summary>
    public Sprite footBall_Sprite_Not, task_Sprite_Not, myMessage_Sprite_Not, tuijian_Sprite_Not;
    /// <summary>
    /// 打开的页面
    /// </summary>
    private GameObject task_ui, myMessage_ui, tuiJian_ui;
    /// <summary>
    /// 精灵数组
    /// </summary>
    private Sprite[] sprite_Arr;
    /// <summary>
    /// Length of sprite_Arr. SetButSprite writes indexes 0 to 3, so this must stay at least 4.
    /// </summary>
    private int spriteNum = 4;
    private GameObject tempCanvasZanShiweikaitong;
    // Use this for initialization
    void Start() {
        // With no recommendation data the tab is hidden, but its click listener is still attached
        // below.
        if ( GetWEBDataScript.GetRecommendJsonData.JsonData_arr == null ) {
            tuiJian.gameObject.SetActive( false );
        }
        // Starts with the football tab shown as selected and no page open.
        SetButSprite( HomeButtonEnum.FOOBALL );
        footBall.transform.GetComponent<Button>().onClick.AddListener( FootBallBut );
        taskPage.transform.GetComponent<Button>().onClick.AddListener( TaskBut );
        myMessagePage.transform.GetComponent<Button>().onClick.AddListener( MyMessageBut );
        tuiJian.transform.GetComponent<Button>().onClick.AddListener( TuiJianBut );
    }

    /// <summary>
    /// 足球舞台
    /// </summary>
    public void FootBallBut() {
        // While ReallyUI.isCD is set, the player sees a message to settle the level first, and the
        // click does nothing else.
        if ( ReallyUI.isCD ) {
            GameControllerScript.ToolMessage_Action( "请先结算本关!" );
            return;
        }
        // At LevelNum 6, with CreatRedPackageGetMoneyCount 1 and WXToken equal to this fixed
        // string, the click is ignored. The task and recommend tabs use the same check.
        if ( GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXToken == "00000" ) {
            return;
        }
        // With no page open, the football view is already showing, so the sprites are left
        // unchanged.
        if ( myMessage_ui == null && task_ui == null && tuiJian_ui == null ) {
            return;
        }
        SetButSprite( HomeButtonEnum.FOOBALL );
        // Each of the three pages is checked and destroyed on its own, so whichever one is open
        // gets closed.
        if ( myMessage_ui != null ) {
            Destroy( myMessage_ui );
        }
        if ( task_ui != null ) {
            Destroy( task_ui );
        }
        if ( tuiJian_ui != null ) {
            Destroy( tuiJian_ui );
        }
    }

    /// <summary>
    /// 任务的点击事件
    /// </summary>
    private void TaskBut() {
        if ( ReallyUI.isCD ) {
            GameControllerScript.ToolMessage_Action( "请先结算本关!" );
            return;
        }
        if ( GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXToken == "00000" ) {
            return;
        }
        // Clicking the task tab while its page is open does nothing, so a second copy is never
        // created.
        if ( task_ui != null ) {
            return;
        }
        SetButSprite( HomeButtonEnum.TASK );
        // Only one other page can be open through these handlers, so destroying one of them is
        // enough; myMessage_ui is checked first.
        if ( myMessage_ui != null || tuiJian_ui != null ) {
            if ( myMessage_ui != null ) {
                Destroy( myMessage_ui );
            } else {
                Destroy( tuiJian_ui );
            }
        }
        // The reference is stored so later tab clicks can find and close this page.
        task_ui = MyToolsScript.Instance.CreatUGUI( UINameEnum.TaskPageCanvas );
    }

    /// <summary>
    /// 推荐
    /// </summary>
    private void TuiJianBut() {
        // Same level-6 guard as the other page tabs; this handler has no ReallyUI.isCD check
        // before it.
        if ( GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXToken == "00000" ) {
            return;
        }
        if ( tuiJian_ui != null ) {
            return;
        }
        SetButSprite( HomeButtonEnum.TUIJIAN );
        if ( myMessage_ui != null || task_ui != null ) {
            if ( myMessage_ui != null ) {
                Destroy( myMessage_ui );
            } else {
                Destroy( task_ui );
            }
        }
        // Loaded straight from Resources rather than through CreatUGUI. If
        // TuiJain/TuiJianPageCanvas is missing, Resources.Load returns null and Instantiate
        // throws.
        tuiJian_ui = Instantiate( Resources.Load<GameObject>( "TuiJain/TuiJianPageCanvas" ) );
    }

    /// <summary>
    /// 我的
    /// </summary>
    public void MyMessageBut() {
        // Checks ReallyUI.isCD but not the level-6 guard that the task and recommend tabs use.
        if ( ReallyUI.isCD ) {
            GameControllerScript.ToolMessage_Action( "请先结算本关!" );
            return;
        }
        if ( myMessage_ui != null ) {
            return;
        }
        SetButSprite( HomeButtonEnum.MYMENSSAGE );
        if ( task_ui != null || tuiJian_ui != null ) {
            if ( task_ui != null ) {
                Destroy( task_ui );
            } else {
                Destroy( tuiJian_ui );
            }
        }
        myMessage_ui = MyToolsScript.Instance.CreatUGUI( UINameEnum.MyMessagePageCanvas );
    }

    /// <summary>
    /// Shows the chosen tab with its selected sprite and the other three with their unselected ones.
    /// </summary>
    private void SetButSprite( HomeButtonEnum _butName ) {
        // Allocated on first use, since Start calls this before any tab click.
        if ( sprite_Arr == null ) {
            sprite_Arr = new Sprite[spriteNum];
        }
        sprite_Arr[0] = _butName == HomeButtonEnum.FOOBALL ? footBall_Sprite : footBall_Sprite_Not;
        sprite_Arr[1] = _butName == HomeButtonEnum.TASK ? task_Sprite : task_Sprite_Not;
        sprite_Arr[2] = _butName == HomeButtonEnum.MYMENSSAGE ? myMessage_Sprite : myMessage_Sprite_Not;
        sprite_Arr[3] = _butName == HomeButtonEnum.TUIJIAN ? tuijian_Sprite : tuijian_Sprite_Not;
        // Sprites and transforms are passed in the same order (football, task, my message,
        // recommend) to match indexes 0 to 3.
        MyToolsScript.Instance.UIImageSetSprite( sprite_Arr, footBall, taskPage, myMessagePage, tuiJian );
    }
}

/// <summary>
/// 控制攻击属性的按钮 加载属性中
/// </summary>
public class UpAttributeScript : MonoBehaviour {
    /// <summary>
    /// 属性的button
    /// </summary>
    private Transform upAtt_But;


    /// <summary>
    /// 显示价格的Text
    /// </summary>
    private Transform showGold_Text;

    /// <summary>
    /// 看视频是的按钮
    /// </summary>
    public Sprite lookVB;
    /// <summary>
    /// 灰色
    /// </summary>
    public Sprite huiB;

    /// <summary>
    /// 按钮背后的影子
    /// </summary>
    private Image butt_image;

    /// <summary>
    /// Home层楼
    /// </summary>
    private AttributeScript attHome;

    /// <summary>
    /// 爹
    /// </summary>
    private GameObject attParent;

    /// <summary>
    /// 当前属性类型
    /// </summary>
    private AttributeEnum tempKing;

    /// <summary>
    /// Finds AttributeScript by hierarchy path, so this script needs
    /// GameSceneCanvas/AttributeLevelBG with that component to exist.
    /// </summary>
    private void Start() {
        attHome = GameObject.Find( "GameSceneCanvas" ).transform.Find( "AttributeLevelBG" ).GetComponent<AttributeScript>();
        // Each per-attribute video counter and LookVideoUpLevelBut are set to 0 only when absent,
        // so stored values persist. RefreshShowAtt treats 0 as the state where the video sprite is
        // shown.
        if ( !PlayerPrefs.HasKey( "ForceCountLookVideoing" ) ) {
            PlayerPrefs.SetInt( "ForceCountLookVideoing", 0 );
        }
        if ( !PlayerPrefs.HasKey( "SpeedCountLookVideoing" ) ) {
            PlayerPrefs.SetInt( "SpeedCountLookVideoing", 0 );
        }
        if ( !PlayerPrefs.HasKey( "ElasticityCountLookVideoing" ) ) {
            PlayerPrefs.SetInt( "ElasticityCountLookVideoing", 0 );

        }
        if ( !PlayerPrefs.HasKey( "OFFLineCountLookVideoing" ) ) {
            PlayerPrefs.SetInt( "OFFLineCountLookVideoing", 0 );
        }
        if ( !PlayerPrefs.HasKey( "LookVideoUpLevelBut" ) ) {
            PlayerPrefs.SetInt( "LookVideoUpLevelBut", 0 );
        }
        // Same AttributeLevelBG object, used as the parent when RefreshShuXing rebuilds the panel.
        attParent = GameObject.Find( "GameSceneCanvas/AttributeLevelBG" );
        showGold_Text = transform.Find( "UpLevelBut/GoldUpLevelNumText" );
        upAtt_But = transform.Find( "UpLevelBut" );
        butt_image = upAtt_But.GetComponent<Image>();
        // RefreshShowAtt reads KingAttriScript.AttKing, which CreatAtt assigns right after
        // creating the panel, so it is already set when Start runs.
        RefreshShowAtt();
        upAtt_But.transform.GetComponent<Button>().onClick.AddListener( UpLevelAtt );
    }


    //升级属性
    private void UpLevelAtt() {
        // Guide step 5: the sibling SpeedBut gets its own Canvas and GraphicRaycaster sorted at
        // order 11, then TeldenoXinShouZhiYin.TeldenoXinShou is called.
        if ( PlayerPrefs.GetInt( "TeldenoXinShouZhiYincount" ) == 5 ) {
            GameObject xiaoguang = transform.parent.Find( "SpeedBut" ).gameObject;
            Canvas cas = xiaoguang.AddComponent<Canvas>();
            xiaoguang.AddComponent<GraphicRaycaster>();
            cas.overrideSorting = true;
            cas.sortingOrder = 11;
            TeldenoXinShouZhiYin.TeldenoXinShou();

        }
        // Guide step 7 removes the Canvas and GraphicRaycaster from the upgrade button instead.
        if ( PlayerPrefs.GetInt( "TeldenoXinShouZhiYincount" ) == 7 ) {
            Destroy( upAtt_But.GetComponent<GraphicRaycaster>() );
            Destroy( upAtt_But.GetComponent<Canvas>() );
            TeldenoXinShouZhiYin.TeldenoXinShou();
        }
        // The attribute comes from this panel's KingAttriScript. The price comes from
        // attHome.goldNum, which the latest CreatAtt wrote for that same attribute.
        tempKing = transform.GetComponent<KingAttriScript>().AttKing;
        switch ( tempKing ) {
            case AttributeEnum.Force:
                // If affordable, the attribute's video counter and LookVideoUpLevelBut are
                // cleared, the price is deducted and the level rises by one. For example, 100 gold
                // at Force 10 (price 52) leaves 48 gold and Force 11.
                if ( GameControllerScript.Instance.GoldNum >= attHome.goldNum ) {
                    PlayerPrefs.SetInt( "ForceCountLookVideoing", 0 );
                    PlayerPrefs.SetInt( "LookVideoUpLevelBut", 0 );
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    GameControllerScript.Instance.Force += 1;
                    RefreshShuXing();
                } else {
                    // If not affordable, a rewarded video starts instead. skillNumberCount is 1
                    // for Force, 2 for Speed, 3 for Elasticity and 4 for OFFLine.
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.SkillUpLookVideo;
                    AdvertisingGetAwardScript.skillNumberCount = 1;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case AttributeEnum.Speed:
                if ( GameControllerScript.Instance.GoldNum >= attHome.goldNum ) {
                    PlayerPrefs.SetInt( "SpeedCountLookVideoing", 0 );
                    PlayerPrefs.SetInt( "LookVideoUpLevelBut", 0 );
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    GameControllerScript.Instance.Speed += 1;
                    RefreshShuXing();
                } else {
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.SkillUpLookVideo;
                    AdvertisingGetAwardScript.skillNumberCount = 2;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case AttributeEnum.Elasticity:
                if ( GameControllerScript.Instance.GoldNum >= attHome.goldNum ) {
                    PlayerPrefs.SetInt( "ElasticityCountLookVideoing", 0 );
                    PlayerPrefs.SetInt( "LookVideoUpLevelBut", 0 );
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    GameControllerScript.Instance.Elastic += 1;
                    RefreshShuXing();
                } else {
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.SkillUpLookVideo;
                    AdvertisingGetAwardScript.skillNumberCount = 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case AttributeEnum.OFFLine:
                if ( GameControllerScript.Instance.GoldNum >= attHome.goldNum ) {
                    PlayerPrefs.SetInt( "OFFLineCountLookVideoing", 0 );
                    PlayerPrefs.SetInt( "LookVideoUpLevelBut", 0 );
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    GameControllerScript.Instance.OFFLineNum += 1;
                    RefreshShuXing();
                } else {
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.SkillUpLookVideo;
                    AdvertisingGetAwardScript.skillNumberCount = 4;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
        }
        // Runs on both paths, so the gold display refreshes even when only a video was started.
        GameControllerScript.Instance.RefreshGold.RefreshGoldNum();
    }

    /// <summary>
    /// 刷新属性
    /// </summary>
    public void RefreshShuXing() {
        // CreatAt rebuilds AttributeScript's panel with the new level, price and percent, and
        // writes the new price to goldNum; RefreshShowAtt then restyles this button.
        attHome.CreatAtt( tempKing, attParent );
        RefreshShowAtt();
    }

    /// <summary>
    /// 刷新属性
    /// </summary>
    private void RefreshShowAtt() {
        // The button changes only when gold is below the next price; an affordable upgrade keeps
        // the panel's existing sprite and text.
        switch ( transform.GetComponent<KingAttriScript>().AttKing ) {
            case AttributeEnum.Force:
                if ( GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum( GameControllerScript.Instance.Force ) ) {
                    ShowUpButton( PlayerPrefs.GetInt( "ForceCountLookVideoing" ) );
                }
                break;
            case AttributeEnum.Speed:
                if ( GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum( GameControllerScript.Instance.Speed ) ) {
                    ShowUpButton( PlayerPrefs.GetInt( "SpeedCountLookVideoing" ) );
                }
                break;
            case AttributeEnum.Elasticity:
                if ( GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum( GameControllerScript.Instance.Elastic ) ) {
                    ShowUpButton( PlayerPrefs.GetInt( "ElasticityCountLookVideoing" ) );
                }
                break;
            case AttributeEnum.OFFLine:
                if ( GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum( GameControllerScript.Instance.OFFLineNum ) ) {
                    ShowUpButton( PlayerPrefs.GetInt( "OFFLineCountLookVideoing" ) );
                }
                break;
        }
    }

    /// <summary>
    /// 显示按钮
    /// </summary>
    /// <param name="_count"></param>
    private void ShowUpButton( int _count ) {
        // A counter of 0 shows the video sprite and hides the price. Any other value greys the
        // button and disables its Button component, so clicks stop.
        if ( _count == 0 ) {
            //本身的按钮
            butt_image.sprite = lookVB;
            showGold_Text.gameObject.SetActive( false );
        } else {
            butt_image.sprite = huiB;
            //关掉按钮
            MyToolsScript.Instance.UISetEnable( typeof( Button ), false, new Transform[] { upAtt_But } );
        }
    }


    /// <summary>
    /// 升级所需金币
    /// </summary>
    public int GetUpLevelGoldNum( int levelNum ) {
        // Same formula as AttributeScript.GetUpLevelGoldNum. A change must be made in both, or the
        // button state here and the price checked in UpLevelAtt can disagree.
        if ( levelNum >= 100 ) {
            return 2 * levelNum + 230;
        } else {
            return ( int )( ( 1 + ( 0.01 * levelNum ) ) * 2 * levelNum + 30 );
        }
    }
}

/// <summary>
/// Holds the attribute that a ShowAttributImage panel displays. AttributeScript.CreatAtt writes it,
/// and UpAttributeScript reads it in Start and on each click.
/// </summary>
public class KingAttriScript : MonoBehaviour {
    public AttributeEnum AttKing { get; set; }
}

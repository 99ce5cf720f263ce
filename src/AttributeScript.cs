/*
 * Runs the attribute upgrade tab. Each of the four buttons (Force, Speed, Elasticity, OFFLine)
 * swaps the button sprites so the chosen one looks selected, then rebuilds the single
 * ShowAttributImage panel under this object. CreatAtt reads that attribute's level from
 * GameControllerScript.Instance and prices the next level with GetUpLevelGoldNum. It stores the
 * price in goldNum and fills the panel's price, level and percent texts. Start wires the buttons,
 * then opens the Force panel after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
public class AttributeScript : MonoBehaviour {
    /// <summary>
    /// 引导手指
    /// </summary>
    public GameObject hand_ZhiYin;

    /// <summary>
    /// 四个属性按钮
    /// </summary>
    public Transform force_But, speed_But, elasticity_But,offline_But;

    /// <summary>
    /// 力量的按钮选中图片
    /// </summary>
    public Sprite force_Sprite_select;
    /// <summary>
    /// Each selected sprite pairs with an unselected one below; SelectedSprite uses both sprites of
    /// each pair for the four buttons.
    /// </summary>
    public Sprite speed_Sprite_select;
    public Sprite elasticity_Sprite_select;
    public Sprite offline_Sprite_select;

    /// <summary>
    /// 力量的按钮的没选中图片
    /// </summary>
    public Sprite force_Sprite_Not;
    public Sprite speed_Sprite_Not;
    public Sprite elasticity_Sprite_Not;
    public Sprite offline_Sprite_Not;

    /// <summary>
    /// The panel currently shown. CreatAtt destroys it before creating the replacement, so this
    /// field never tracks more than one panel.
    /// </summary>
    private GameObject attributShow;
    /// <summary>
    /// Four sprites in button order Force, Speed, Elasticity, OFFLine, with all four slots
    /// rewritten on every SelectedSprite call.
    /// </summary>
    private Sprite[] SelectSprite_Arr;

    /// <summary>
    /// 当前属性升级所需金币
    /// </summary>
    public int goldNum;

    private float SumNum;

    /// <summary>
    /// Set to 1, 2 or 3 by the Force, Speed and Elasticity handlers; OffLineButton leaves it
    /// unchanged.
    /// </summary>
    public static int currentShuXin = 1;

    void Start() {
        force_But.GetComponent<Button>().onClick.AddListener( FaceButton );
        speed_But.GetComponent<Button>().onClick.AddListener( SpeedButton );
        elasticity_But.GetComponent<Button>().onClick.AddListener( ElasticityButton );
        offline_But.GetComponent<Button>().onClick.AddListener( OffLineButton );
        // SelectedSprite writes into this array without allocating it, so the array must exist
        // before the SelectedSprite call below.
        if ( SelectSprite_Arr == null ) {
            SelectSprite_Arr = new Sprite[4];
        }
        SelectedSprite( AttributeEnum.Force );
        // Invoke finds the private FaceButton by its name string and runs it after 0.1 s, opening
        // the Force panel. Renaming FaceButton would silently stop this call.
        Invoke( "FaceButton", 0.1f );
    }

    /// <summary>
    /// 力量加载面板
    /// </summary>
    private void FaceButton() {
        // Only for levels 3 to 30 does the guide hand follow whether the ForceBut/F image is
        // enabled; outside that range hand_ZhiYin keeps its current state. Speed and Elasticity
        // use levels 2 to 30.
        if ( GameControllerScript.Instance.LevelNum > 2 && GameControllerScript.Instance.LevelNum <= 30 ) {
            if ( transform.Find( "ForceBut/F" ).GetComponent<Image>().enabled == true ) {
                hand_ZhiYin.SetActive( true );
            } else {
                hand_ZhiYin.SetActive( false );
            }
        }
        currentShuXin = 1;
        SelectedSprite( AttributeEnum.Force );
        // Passing this object as parent creates the panel under the attribute tab.
        CreatAtt( AttributeEnum.Force, gameObject );
    }

    /// <summary>
    /// 速度属性
    /// </summary>
    private void SpeedButton() {
        if ( GameControllerScript.Instance.LevelNum >= 2 && GameControllerScript.Instance.LevelNum <= 30 ) {
            if ( transform.Find( "SpeedBut/S" ).GetComponent<Image>().enabled == true ) {
                hand_ZhiYin.SetActive( true );
            } else {
                hand_ZhiYin.SetActive( false );
            }
        }
        currentShuXin = 2;
        SelectedSprite( AttributeEnum.Speed );
        CreatAtt( AttributeEnum.Speed, gameObject );
    }

    /// <summary>
    /// 弹力属性
    /// </summary>
    private void ElasticityButton() {
        if ( GameControllerScript.Instance.LevelNum >= 2 && GameControllerScript.Instance.LevelNum <= 30 ) {
            if ( transform.Find( "ElasticityBut/E" ).GetComponent<Image>().enabled == true ) {
                hand_ZhiYin.SetActive( true );
            } else {
                hand_ZhiYin.SetActive( false );
            }
        }
        currentShuXin = 3;
        SelectedSprite( AttributeEnum.Elasticity );
        CreatAtt( AttributeEnum.Elasticity, gameObject );
    }

    /// <summary>
    /// 离线属性
    /// </summary>
    private void OffLineButton() {
        // The OFFLine tab hides the guide hand at every level.
        hand_ZhiYin.SetActive( false );
        SelectedSprite( AttributeEnum.OFFLine );
        CreatAtt( AttributeEnum.OFFLine, gameObject );
    }

    /// <summary>
    /// 选中的图片
    /// </summary>
    private void SelectedSprite( AttributeEnum att ) {
        // All four slots are reset to unselected first, so exactly one selected sprite remains
        // after the switch for the four known values.
        SelectSprite_Arr[0] = force_Sprite_Not;
        SelectSprite_Arr[1] = speed_Sprite_Not;
        SelectSprite_Arr[2] = elasticity_Sprite_Not;
        SelectSprite_Arr[3] = offline_Sprite_Not;
        switch ( att ) {
            case AttributeEnum.Force:
                SelectSprite_Arr[0] = force_Sprite_select;
                break;
            case AttributeEnum.Speed:
                SelectSprite_Arr[1] = speed_Sprite_select;
                break;
            case AttributeEnum.Elasticity:
                SelectSprite_Arr[2] = elasticity_Sprite_select;
                break;
            case AttributeEnum.OFFLine:
                SelectSprite_Arr[3] = offline_Sprite_select;
                break;
        }

        //设置图片
        MyToolsScript.Instance.UIImageSetSprite( SelectSprite_Arr, new Transform[] { force_But, speed_But, elasticity_But, offline_But } );
    }

    /// <summary>
    /// 创建属性显示面板
    /// </summary>
    public virtual void CreatAtt( AttributeEnum _attKing, GameObject parent ) {
        SumNum = 0;
        // Both branches create the same prefab under parent. The else branch first destroys the
        // previous panel, so only one panel stays alive.
        if ( attributShow == null ) {
            attributShow = MyToolsScript.Instance.CreatUGUI( parent, "UI/GameSceneUI/ShowAttributImage", Vector3.zero );
        } else {
            Destroy( attributShow );
            attributShow = MyToolsScript.Instance.CreatUGUI( parent, "UI/GameSceneUI/ShowAttributImage", Vector3.zero );
        }
        // The new panel is tagged with its attribute right after creation, so scripts on it can
        // read KingAttriScript.AttKing from their Start.
        attributShow.transform.GetComponent<KingAttriScript>().AttKing = _attKing;
        // The goldNum written in each case is the price that UpAttributeScript.UpLevelAtt later
        // compares with GoldNum and deducts.
        int data;
        switch ( _attKing ) {
            case AttributeEnum.Force:
                data = GameControllerScript.Instance.Force;
                goldNum = GetUpLevelGoldNum( data );
                // percent is declared here but scoped to the whole switch block, so later sections
                // reuse it after assigning it. Example: Force level 3 shows 30% and a price of 36.
                int percent = data * 10;
                attributShow.transform.Find( "UpLevelBut/GoldUpLevelNumText" ).GetComponent<Text>().text = ( goldNum ).ToString();
                attributShow.transform.Find( "ShowLevelText" ).GetComponent<Text>().text = "力量(" + data.ToString() + "级)";
                attributShow.transform.Find( "Text" ).GetComponent<Text>().text = "踢球力量增加" + percent.ToString() + "%";
                break;
            case AttributeEnum.Speed:
                // When the TeldenoXinShouZhiYincount preference equals 6, SpeedBut gets a Canvas
                // and GraphicRaycaster with overrideSorting at order 0, and
                // TeldenoXinShouZhiYin.TeldenoXinShou is called. Other values skip this.
                if ( PlayerPrefs.GetInt( "TeldenoXinShouZhiYincount" ) == 6 ) {
                    transform.Find( "SpeedBut" ).gameObject.AddComponent<Canvas>();
                    transform.Find( "SpeedBut" ).gameObject.AddComponent<GraphicRaycaster>();
                    transform.Find( "SpeedBut" ).GetComponent<Canvas>().overrideSorting = true;
                    transform.Find( "SpeedBut" ).GetComponent<Canvas>().sortingOrder = 0;
                    TeldenoXinShouZhiYin.TeldenoXinShou();

                }
                data = GameControllerScript.Instance.Speed;
                goldNum = GetUpLevelGoldNum( data );
                percent = data * 10;
                attributShow.transform.Find( "UpLevelBut/GoldUpLevelNumText" ).GetComponent<Text>().text = ( goldNum ).ToString();
                attributShow.transform.Find( "ShowLevelText" ).GetComponent<Text>().text = "速度(" + data.ToString() + "级)";
                attributShow.transform.Find( "Text" ).GetComponent<Text>().text = "踢球速度增加" + percent.ToString() + "%";
                break;
            case AttributeEnum.Elasticity:
                data = GameControllerScript.Instance.Elastic;
                goldNum = GetUpLevelGoldNum( data );
                percent = data * 10;
                attributShow.transform.Find( "UpLevelBut/GoldUpLevelNumText" ).GetComponent<Text>().text = ( goldNum ).ToString();
                attributShow.transform.Find( "ShowLevelText" ).GetComponent<Text>().text = "弹力(" + data.ToString() + "级)";
                attributShow.transform.Find( "Text" ).GetComponent<Text>().text = "踢球弹力增加" + percent.ToString() + "%";
                break;
            case AttributeEnum.OFFLine:
                // OFFLine follows the same pattern as the other attributes: level times 10 as the
                // percent and the same price formula.
                data = GameControllerScript.Instance.OFFLineNum;
                goldNum = GetUpLevelGoldNum( data );
                percent = data * 10;
                attributShow.transform.Find( "UpLevelBut/GoldUpLevelNumText" ).GetComponent<Text>().text = ( goldNum ).ToString();
                attributShow.transform.Find( "ShowLevelText" ).GetComponent<Text>().text = "离线(" + data.ToString() + "级)";
                attributShow.transform.Find( "Text" ).GetComponent<Text>().text = "离线金币增加" + percent.ToString() + "%";
                break;
        }
    }

    /// <summary>
    /// 升级所需金币
    /// </summary>
    public int GetUpLevelGoldNum( int levelNum ) {
        // Levels of 100 and above cost 2 * level + 230; for example, level 100 costs 430 and level
        // 150 costs 530.
        if ( levelNum >= 100 ) {
            return 2 * levelNum + 230;
        } else {
            // Below level 100 the cost grows quadratically and the int cast truncates. Level 0
            // costs 30, and level 10 costs 1.1 * 20 + 30 = 52. Level 99 gives 1.99 * 198 + 30 =
            // 424.02, truncated to 424.
            return ( int )( ( 1 + ( 0.01 * levelNum ) ) * 2 * levelNum + 30 );
        }
    }
}

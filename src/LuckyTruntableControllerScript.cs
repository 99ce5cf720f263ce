/*
 * Runs a lucky-wheel panel with ten persisted draws. BeganToDraw either routes a draw through an
 * ad or calls RotatiomGetAward. That method picks a fixed prize for the draw's position, spins the
 * pointer with DOTween, decrements the count and sets weatherCurrentRun. When the tween completes
 * it grants red packets or gold, refreshes the count text and opens the award page half a second
 * later, which clears weatherCurrentRun. While the flag is set the panel cannot close and no draw
 * starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class AwardConfig {
    public float probability;  //概率
    public float angle;           //角度
    public int glod;
    public int hb;
}

public class LuckyTruntableControllerScript : MonoBehaviour {

    public Button closeLuckyTruntable_BUT;
    private Button starLuckyTruntable_but;
    private Transform luckyPointer;
    private Text showLuckyDrow_Text;
    List<AwardConfig> awardConfigs;
    public bool weatherCurrentRun;
    public Sprite[] sprites;

    void CloseLuckyTruntable() {
        if (weatherCurrentRun) {
            GameControllerScript.ToolMessage_Action("结束大转盘后才可以关闭");
            return;
        }
        Destroy(transform.parent.gameObject);
    }


    /// <summary>
    /// Remaining draws are kept in PlayerPrefs; the first read stores 10.
    /// </summary>
    public static int LuckyDrowNumber {
        get {
            if (!PlayerPrefs.HasKey("LuckyDrowNumber")) {
                PlayerPrefs.SetInt("LuckyDrowNumber", 10);
            }
            return PlayerPrefs.GetInt("LuckyDrowNumber");
        }
        set {
            PlayerPrefs.SetInt("LuckyDrowNumber", value);
        }
    }

    private void Start() {
        closeLuckyTruntable_BUT.onClick.AddListener(CloseLuckyTruntable);

        // Force 2, Speed 1 and Elastic 5 give (20 + 30 + 30 + 100) * 0.1 = 18.
        GoldNumber = (int)(((GameControllerScript.Instance.Force * 10 + GameControllerScript.Instance.Speed * 30 + GameControllerScript.Instance.Elastic * 6 + 100) * 0.1f));

        ShowTextUIGoldNumber();
        // 设置概率
        awardConfigs = new List<AwardConfig>() {
             new AwardConfig{ probability=10, angle=40 , hb = 200},
             new AwardConfig{ probability=20, angle=40 , hb = 200},
             new AwardConfig{ probability=30, angle=40 , hb = 200},
        };


        showLuckyDrow_Text = transform.Find("TruntableNumText").GetComponent<Text>();
        starLuckyTruntable_but = transform.Find("StarBagTruntableButton").GetComponent<Button>();

        ShowLuckyDrowNum();
        luckyPointer= transform.Find("PrizeBGImage");
        starLuckyTruntable_but.onClick.AddListener(BeganToDraw);
    }

    private int GoldNumber;

    /// <summary>
    /// Weighted pick over running totals 10, 30 and 60. A roll of 0 to 10 gives the first entry, 11
    /// to 30 the second, 31 to 60 the third, and 61 to 99 returns null.
    /// </summary>
    public AwardConfig GetResult() {
        int rn = UnityEngine.Random.Range(0, 100);
        float currp = 0;      //当前概率
        for (int i = 0; i < awardConfigs.Count; i++) {
            currp += awardConfigs[i].probability;
            if (rn <= currp) {
                return awardConfigs[i];
            }
        }
        return null;
    }


    AwardConfig _prize;

    public  void RotatiomGetAward() {
        //展示奖品以及角度
        luckyPointer.rotation = Quaternion.Euler(Vector3.zero);
        // With 10 draws left the index is 1, and with 1 left it is 10. Only a stored count above
        // 10 reaches GetResult.
        _prize = GetAward(11 - LuckyDrowNumber);//抽取到那个奖品了
        PointerRotationIE(_prize);//开始转动
        LuckyDrowNumber--; 
        GameControllerScript.Instance.OnDayLuckyNum++;
        weatherCurrentRun = true;
    }


    //点击转盘
    private void BeganToDraw() {
        if (LuckyDrowNumber<=0) {
            GameControllerScript.ToolMessage_Action("转盘次数已用完!");
            return;
        }
        
        // The draws made with 8, 5 or 2 left pass the modulo test (for example 10 - 7 = 3) and
        // play an ad instead of spinning.
        if(!weatherCurrentRun && (10- (LuckyDrowNumber-1)) % 3 == 0) {
            //播放广告
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LuckyLookVideo;
            AdvertisingGetAwardScript.AdvPlayVideo();
        }else 
            if(!weatherCurrentRun) {
            RotatiomGetAward();
        }
        
    }

    //显示文本倍数
    public void ShowTextUIGoldNumber() {
    }
    /// <summary>
    /// UI金币数组
    /// </summary>
    public Text[] showGoldText_Arr;


    //指针转动指向奖品
    private AwardConfig GetAward(int index) {
        switch (index) {
            case 1:
            case 7:
            case 10:
                return new AwardConfig() { hb = 10, angle = 90f };
            case 2:
            case 4:
            case 5:
            case 8:
                return new AwardConfig() { hb = 10, angle = 0f };
            case 3:
                return new AwardConfig() { hb = 100, angle = 315f };
            case 6:
                return new AwardConfig() { hb = 80, angle = 225f };
            case 9:
                return new AwardConfig() { hb = 70, angle = 45f };
            default:
                return GetResult();
        }
    }


    //得到奖品后 让指针转到指向奖品位置,参数名称和角度
    private void PointerRotationIE(AwardConfig _prize) {
      // FastBeyond360 makes the pointer turn four full circles plus the prize angle over 3 seconds
      // before the reward is applied.
      luckyPointer.DORotate(new Vector3(0, 0, 360 * 4 + _prize.angle), 3f, RotateMode.FastBeyond360).OnComplete(() => {

         if(_prize.hb!=0) {
            GameControllerScript.Instance.RedPackgeNum += _prize.hb;
         }else {
            GameControllerScript.Instance.GoldNum += _prize.glod;
         }
        ShowLuckyDrowNum();
        // Invoke finds GetAwardPage by its name string, so renaming that method stops the award
        // page from opening.
        Invoke("GetAwardPage",0.5f);
      });
   }

    //设置剩余次数显示
    void ShowLuckyDrowNum() {
        showLuckyDrow_Text.text = "剩余次数:" + LuckyDrowNumber;
        // Same test as BeganToDraw: when the next draw needs an ad, the second sprite and the Text
        // child are shown.
        if ((10-(LuckyDrowNumber-1)) % 3 == 0 && LuckyDrowNumber!=10) {
            starLuckyTruntable_but.GetComponent<Image>().sprite = sprites[1];
            transform.Find("Text").gameObject.SetActive(true);
        } else {
            starLuckyTruntable_but.GetComponent<Image>().sprite = sprites[0];
            transform.Find("Text").gameObject.SetActive(false);
        }

    }

    public void GetAwardPage() {
      ShowGetAwardScript a = Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage")).GetComponent<ShowGetAwardScript>();
      // count is 1 for a red-packet prize and 2 for gold.
      if (_prize.hb!=0) {
         a.awardNumber = _prize.hb;
         a.count = 1;
      }else {
         a.awardNumber = _prize.glod;
         a.count = 2;
      }
      weatherCurrentRun = false;
   }
}

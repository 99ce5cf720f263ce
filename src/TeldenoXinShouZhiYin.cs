/*
 * Tracks a tutorial step number kept in PlayerPrefs for levels 1 to 5. Start copies the inspector
 * objects into statics, forces the step to 1 on level 1, and sets it to 4 on level 2 when it is
 * still below 7. It then calls TeldenoXinShou, which moves the step forward by one and also hides
 * three when the step is 7.
 */
using UnityEngine;

public class TeldenoXinShouZhiYin : MonoBehaviour
{
    public static GameObject one, two, three, four, five, getMoney;
    public static GameObject _playGameUI;
    public GameObject _playGameUI_game;
    public GameObject one_game;
    public GameObject two_game;
    public GameObject three_game;
    public GameObject four_game;
    public GameObject five_game;
    public GameObject getMoney_game;
    // Start is called before the first frame update
    void Start()
    {
        // Copies the inspector references into statics so the static TeldenoXinShou can reach
        // them without an instance.
        _playGameUI = _playGameUI_game;
        one = one_game;
        two = two_game;
        three = three_game;
        four = four_game;
        five = five_game;
        getMoney = getMoney_game;

        if (GameControllerScript.Instance.LevelNum == 1)
            TeldenoXinShouZhiYincount = 1;
        // For example, on level 2 with a saved step of 3, the step becomes 4 and TeldenoXinShou
        // then moves it to 5. A saved step of 7 or more is left alone.
        if (GameControllerScript.Instance.LevelNum == 2 && TeldenoXinShouZhiYincount< 7)
        {
            TeldenoXinShouZhiYincount = 4;
        }
        TeldenoXinShou();
    }

    public static int TeldenoXinShouZhiYincount
    {
        get
        {
            // A missing key is written as 1 on first read, so a new player starts at step 1.
            if (!PlayerPrefs.HasKey("TeldenoXinShouZhiYincount"))
            {
                PlayerPrefs.SetInt("TeldenoXinShouZhiYincount", 1);
            }

            return PlayerPrefs.GetInt("TeldenoXinShouZhiYincount");
        }
        set
        {
            PlayerPrefs.SetInt("TeldenoXinShouZhiYincount", value);
        }
    }

    public static void TeldenoXinShou()
    {
        // From level 6 on the step never changes, and steps above 7 match no case and stay where
        // they are.
        if (GameControllerScript.Instance.LevelNum > 5) return;

        switch (TeldenoXinShouZhiYincount)
        {
            case 1:
                TeldenoXinShouZhiYincount++;
                break;
            case 2:
                TeldenoXinShouZhiYincount++;
                break;
            case 3:
                TeldenoXinShouZhiYincount++;
                break;
            case 4:
                TeldenoXinShouZhiYincount++;
                break;
            case 5:
                TeldenoXinShouZhiYincount++;
                break;
            case 6:
                TeldenoXinShouZhiYincount++;
                break;
            case 7:
                three.SetActive(false);
                TeldenoXinShouZhiYincount++;
                break;
        }
    }
}

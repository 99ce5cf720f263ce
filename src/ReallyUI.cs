/*
 * Runs a tile-pairing puzzle on a 7 by 7 grid. Start builds horizontal and vertical pair lookups
 * from the word table, then createLevel scatters both halves of a few random pairs over the centre
 * of the grid. While the pointer is held on a tile, Update slides it into free neighbouring cells.
 * On release, checkWord looks for a partner beside the tile, and a match hides both tiles and
 * flies a FinishWord to the next slot under finishParent. After winNum matches the level is won a
 * second later, and pools recycle cells, tiles and finished words.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ReallyUI : MonoBehaviour
{
    public Text lvText;
    public Text hongbaoText;
    public int level;


    public static bool isCD;

    /// <summary>
    /// When this is true at Start it is cleared and playVideo runs, so each time it is set gives
    /// one ad attempt.
    /// </summary>
    public static bool showAD;

    /// <summary>
    /// The held tile and its cell index; on release they are reset to null and -1.
    /// </summary>
    public Word select;
    public int selectIndex;
    public Transform wordsParent;
    public Transform bgParent;

    public EventSystem _mEventSystem;
    public UnityEngine.UI.GraphicRaycaster gra;
    private List<RaycastResult> list;

    public int wordsNum;

    /// <summary>
    /// The lookups are wordsH[first][second] for left-to-right pairs (dir 1) and
    /// wordsV[first][second] for top-to-bottom pairs. Each gives the sprite name of the finished
    /// word.
    /// </summary>
    public Dictionary<int, Dictionary<int, string>> wordsH;
    public Dictionary<int, Dictionary<int, string>> wordsV;

    public int width;
    private List<int> idList;

    private List<GridBG> gridPool;
    private List<Word> wordPool;
    public GameObject gridPre;
    public GameObject wordPre;

    /// <summary>
    /// getLevel overwrites this with 2 on every level.
    /// </summary>
    public int winNum = 3;
    private List<FinishWord> finishWordPool;
    public GameObject finishWordPre;

    public Transform finishParent;
    /// <summary>
    /// Matches made this level; it is also the finishParent child that the next FinishWord flies
    /// to.
    /// </summary>
    public int finishIndex;
    void Start()
    {
        width = 7;
        list = new List<RaycastResult>();
        gridPool = new List<GridBG>();
        wordPool = new List<Word>();
        finishWordPool = new List<FinishWord>();
        
        wordsH = new Dictionary<int, Dictionary<int, string>>();
        wordsV = new Dictionary<int, Dictionary<int, string>>();
        // A repeated second id under the same first id and direction makes Add throw.
        foreach (var item in StaticData.Ins.WordsDataAutoData.Values)
        {
            if (item.dir == 1)
            {
                if (!wordsH.ContainsKey(item.first))
                    wordsH[item.first] = new Dictionary<int, string>();
                wordsH[item.first].Add(item.second, item.word);
            }
            else
            {
                if (!wordsV.ContainsKey(item.first))
                    wordsV[item.first] = new Dictionary<int, string>();
                wordsV[item.first].Add(item.second, item.word);
            }
        }

        createLevel();
        refresh();


        if (showAD)
        {
            showAD = false;
            playVideo();
        }
    }

    /// <summary>
    /// Walks backwards because each putBack detaches a child. It needs wordsParent to have at least
    /// as many children as bgParent.
    /// </summary>
    public void clearGrid()
    {
        for (int i = bgParent.childCount - 1; i >= 0; i--)
        {
            putBackGrid(bgParent.GetChild(i).GetComponent<GridBG>());
            putBackWord(wordsParent.GetChild(i).GetComponent<Word>());
        }
    }

    public void createLevel()
    {
        finishIndex = 0;
        select = null;
        clearGrid();
        
        List<int> idList = getLevel();
        // The layout group is on only while the new tiles are added, so they are arranged in width
        // columns. disableWordGrid turns it off again so dragged tiles keep the positions Update
        // gives them.
        wordsParent.GetComponent<GridLayoutGroup>().enabled = true;
        wordsParent.GetComponent<GridLayoutGroup>().constraintCount = width;
        bgParent.GetComponent<GridLayoutGroup>().constraintCount = width;
        // Tiles and cells are appended in the same order, so child i of each parent is cell i.
        // Update, handleWord and the check methods all find cells by that index.
        for (int i = 0; i < idList.Count; i++)
        {
            Word word = getWord();
            word.index = i;
            word.id = idList[i];
            // -1 marks an empty cell. Its tile is an invisible placeholder and its cell holds no
            // word, so tiles can move into it.
            if (word.id == -1)
            {
                word.GetComponent<Image>().enabled = false;
            }
            else
            {
                // A pooled tile may come from an empty cell, whose image was turned off.
                word.GetComponent<Image>().enabled = true;
                word.GetComponent<Image>().sprite = Resources.Load<Sprite>(word.id.ToString());
            }

            GridBG grid = getGrid();
            grid.index = i;
            if (word.id != -1)
                grid.word = word;
            else
                grid.word = null;
        }

        StartCoroutine(disableWordGrid());
    }

    IEnumerator disableWordGrid()
    {
        // The 0.2-second wait gives the layout group time to place the new tiles before it is
        // switched off.
        yield return new WaitForSeconds(0.2f);
        wordsParent.GetComponent<GridLayoutGroup>().enabled = false;
        for (int i = 0; i < wordsParent.childCount; i++)
        {
            Word word = wordsParent.GetChild(i).GetComponent<Word>();
            if (word.id == -1)
            {
                word.gameObject.SetActive(false);
                word.GetComponent<Image>().enabled = true;
                break;
            }
        }
    }

    public List<int> getLevel()
    {
        winNum = 2;
        return getRandomLevel(4, 2);
    }


    /// <summary>
    /// Returns width*width cell ids, with -1 for empty cells. It draws wordNum distinct table
    /// entries, treating the table as keyed 0 to Count-1, and puts both ids of each entry in random
    /// usable cells. wordNum must not exceed the table size, and 2*wordNum must not exceed the
    /// number of usable cells.
    /// </summary>
    public List<int> getRandomLevel(int wordNum, int radius)
    {
        idList = new List<int>();
        for (int i = 0; i < StaticData.Ins.WordsDataAutoData.Count; i++)
        {
            idList.Add(i);
        }

        List<int> l = new List<int>();
        List<int> wordsList = new List<int>();
        for (int i = 0; i < wordNum; i++)
        {
            // Range's upper bound is exclusive for ints, so every remaining entry can be chosen.
            int ran = Random.Range(0, idList.Count);
            Debug.Log("随机id：" + idList[ran].ToString());
            var wordsData = StaticData.Ins.WordsDataAutoData[idList[ran]];
            wordsList.Add(wordsData.first);
            wordsList.Add(wordsData.second);
            idList.RemoveAt(ran);
        }

        List<int> usable = new List<int>();

        // Usable cells form a square of side 2*radius+1 centred on row 3, column 3. With radius 2,
        // i = 15 is in row 2, whose centre is 17, so cells 15 to 19 qualify, giving 25 cells in
        // rows 1 to 5.
        int num = width * width;
        for (int i = 0; i < num; i++)
        {
            l.Add(-1);

            int height = i / width;
            if (height >= 3 - radius && height <= 3 + radius)
            {
                int center = height * width + 3;
                if (i >= center - radius && i <= center + radius)
                {
                    usable.Add(i);
                    Debug.Log(i);
                }
            }
        }

        for (int i = 0; i < wordsList.Count; i++)
        {
            int wordInLevelIndex = Random.Range(0, usable.Count);
            l[usable[wordInLevelIndex]] = wordsList[i];
            usable.RemoveAt(wordInLevelIndex);
        }


        return l;
    }

    public void shuffle(List<int> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int ran = Random.Range(0, list.Count - 1);
            int temp = list[ran];
            list[ran] = list[i];
            list[i] = temp;
        }
    }

    /// <summary>
    /// True when gridIndex is one cell left, right, up or down of selectIndex, in the same row for
    /// left and right, so index 7 is not next to 6.
    /// </summary>
    public bool nearby(int gridIndex)
    {
        Debug.Log(gridIndex.ToString() + ":" + selectIndex.ToString());
        if ((selectIndex + 1 == gridIndex && gridIndex % width != 0)
            || (selectIndex - 1 == gridIndex && selectIndex % width != 0)
            || selectIndex + width == gridIndex
            || selectIndex - width == gridIndex)
        {
            return true;
        }
        return false;
    }

    private List<RaycastResult> GraphicRaycaster(Vector2 pos)
    {
        PointerEventData pointerEventData = new PointerEventData(_mEventSystem);
        pointerEventData.position = pos;
        List<RaycastResult> results = new List<RaycastResult>();
        gra.Raycast(pointerEventData, results);
        return results;
    }
    void Update()
    {
        // On press, the first raycast hit that carries a Word becomes the held tile; hits without
        // one, such as cell backgrounds, are skipped.
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("点击屏幕");
            list = GraphicRaycaster(Input.mousePosition);
            Word w = null;
            foreach (var item in list)
            {
                Debug.Log(item.gameObject.name);
                w = item.gameObject.GetComponent<Word>();
                if (w != null)
                {
                    select = w;
                    selectIndex = w.index;
                    Debug.Log(select);
                    break;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Pairs are checked only on release, so a tile dragged past a partner does not pair
            // until it is let go.
            if (select != null)
            {
                checkWord();
            }

            select = null;
            selectIndex = -1;
        }

        // While a tile is held, the cell under the pointer is found every frame. The tile moves
        // only into an empty cell next to its current one, so if the pointer jumps two cells the
        // tile waits until the pointer is beside it again.
        if (select)
        {
            list = GraphicRaycaster(Input.mousePosition);
            GridBG grid = null;
            foreach (var item in list)
            {
                if (grid == null)
                {
                    grid = item.gameObject.GetComponent<GridBG>();
                    if (grid != null)
                        break;
                }
            }

            if (grid && grid.word == null)
            {
                Debug.Log(grid.index);
                if (nearby(grid.index))
                {
                    // The old cell is cleared using the old selectIndex before the index moves to
                    // the new cell.
                    bgParent.GetChild(selectIndex).GetComponent<GridBG>().word = null;
                    selectIndex = grid.index;
                    select.GetComponent<Word>().index = grid.index;
                    select.transform.position = grid.transform.position;
                    grid.word = select.GetComponent<Word>();
                }
            }
        }
    }
    /// <summary>
    /// Tries left, right, up and then down, handles only the first match, and passes direction code
    /// 1 to 4.
    /// </summary>
    private void checkWord()
    {
        Word word = checkLeft();
        if (word != null)
        {
            handleWord(word, 1);
            return;
        }
        else
        {
            word = checkRight();
            if (word != null)
            {
                handleWord(word, 2);
                return;
            }
        }
        word = checkUp();
        if (word != null)
        {
            handleWord(word, 3);
            return;
        }
        else
        {
            word = checkDown();
            if (word != null)
            {
                handleWord(word, 4);
                return;
            }
        }

    }
    private void handleWord(Word word, int dir)
    {
        select.gameObject.SetActive(false);
        bgParent.GetChild(select.index).GetComponent<GridBG>().word = null;
        word.gameObject.SetActive(false);
        bgParent.GetChild(word.index).GetComponent<GridBG>().word = null;


        Vector3 pos = select.transform.position;
        string id = "";
        // Codes 1 and 3 mean the partner comes first in the pair (left of or above the tile); 2
        // and 4 mean the released tile comes first. The check methods have already confirmed the
        // key exists, so these lookups cannot miss.
        if (dir == 1)
        {
            id = wordsH[word.id][select.id];
            pos = new Vector3(pos.x - 42.5f, pos.y, pos.z);
        }
        else if (dir == 2)
        {
            id = wordsH[select.id][word.id];
            pos = new Vector3(pos.x + 42.5f, pos.y, pos.z);
        }
        else if (dir == 3)
        {
            id = wordsV[word.id][select.id];
            pos = new Vector3(pos.x, pos.y + 42.5f, pos.z);
        }
        else if (dir == 4)
        {
            id = wordsV[select.id][word.id];
            pos = new Vector3(pos.x, pos.y - 42.5f, pos.z);
        }

        // createFinishWord runs before finishIndex grows, so the first match flies to child 0.
        // finishParent needs a child for every match made.
        createFinishWord(id, pos);
        finishIndex++;
        if (finishIndex >= winNum)
        {
            StartCoroutine(delayWin());
        }
    }

    IEnumerator delayWin()
    {
        yield return new WaitForSeconds(1);
        win(true);
    }

    //检查select左边的格子有没有完成单词
    private Word checkLeft()
    {
        // A tile in column 0 has no left neighbour. Otherwise the neighbour must be the first id
        // of a horizontal pair whose second id is the held tile.
        if (selectIndex % width == 0)
            return null;
        GridBG g = bgParent.GetChild(selectIndex - 1).GetComponent<GridBG>();
        if (g.word == null)
            return null;
        int wordId = g.word.id;
        int newId = select.id;
        if (wordsH.ContainsKey(wordId) && wordsH[wordId].ContainsKey(newId))
        {
            return g.word;
        }
        return null;
    }
    //右
    private Word checkRight()
    {
        // This marks the last column, e.g. index 13 when width is 7.
        if ((selectIndex + 1) % width == 0)
            return null;
        GridBG g = bgParent.GetChild(selectIndex + 1).GetComponent<GridBG>();
        if (g.word == null)
            return null;
        int wordId = g.word.id;
        int newId = select.id;
        if (wordsH.ContainsKey(newId) && wordsH[newId].ContainsKey(wordId))
        {
            return g.word;
        }
        return null;
    }
    //上
    private Word checkUp()
    {
        if (selectIndex < width)
            return null;
        GridBG g = bgParent.GetChild(selectIndex - width).GetComponent<GridBG>();
        if (g.word == null)
            return null;
        int wordId = g.word.id;
        int newId = select.id;
        if (wordsV.ContainsKey(wordId) && wordsV[wordId].ContainsKey(newId))
        {
            return g.word;
        }
        return null;
    }
    //下
    private Word checkDown()
    {
        // Indices from width*(width-1), which is 42 for width 7, are the bottom row.
        if (selectIndex >= width * (width - 1))
            return null;
        GridBG g = bgParent.GetChild(selectIndex + width).GetComponent<GridBG>();
        if (g.word == null)
            return null;
        int wordId = g.word.id;
        int newId = select.id;
        if (wordsV.ContainsKey(newId) && wordsV[newId].ContainsKey(wordId))
        {
            return g.word;
        }
        return null;
    }

    /// <summary>
    /// Loads the sprite from Resources at word/ plus the id, starts the word at pos and sends it to
    /// slot finishIndex.
    /// </summary>
    private void createFinishWord(string id, Vector3 pos)
    {
        Transform tran = getFinishWord().transform;
        Debug.Log("加载" + id);
        tran.GetComponent<Image>().sprite = Resources.Load<Sprite>("word/" + id);
        tran.transform.position = pos;
        Vector3 finishPos = finishParent.GetChild(finishIndex).transform.position;
        tran.GetComponent<FinishWord>().init(finishPos);
    }

    public void refresh()
    {
        level = GameControllerScript.Instance.LevelNum;
        lvText.text = "第" + level + "关";
        if (level % 5 == 0)
        {
            hongbaoText.text = "通过本关获得红包";
        }
        else
        {

            // For example, level 7 gives 4 and level 9 gives 2.
            hongbaoText.text = "还差" + (5 - (GameControllerScript.Instance.LevelNum - 1) % 5) + "关获得红包";
        }

    }

    public static int gold
    {
        get
        {
            return 10;
        }
    }
    /// <summary>
    /// FinishLevel receives the level number before it is incremented. A loss leaves the level,
    /// gold and daily count unchanged.
    /// </summary>
    public void win(bool b)
    {
        if (b)
        {
            UnityDoDesSingle<StatisticsManager>.Get.FinishLevel(GameControllerScript.Instance.LevelNum);
            GameControllerScript.Instance.LevelNum++;
            GameControllerScript.Instance.GoldNum += gold;
            MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinRedPackageCanvas);
            GameControllerScript.Instance.OnDayAccomplishLevel++;
        }
        else
        {
            MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingLoseCanvas);
            UnityDoDesSingle<StatisticsManager>.Get.FailLevel(GameControllerScript.Instance.LevelNum);
        }
    }

    /// <summary>
    /// Levels 1 to 5 get no ad. Even levels show a full-screen video at once and reset _fullScreen;
    /// odd levels show an interstitial after 3 seconds.
    /// </summary>
    public void playVideo()
    {
        int level = GameControllerScript.Instance.LevelNum;
        if (level <= 5)
            return;

        if (level % 2 == 0)
        {
            CSJAdvController._instance.ShowExpressFullScreenVideoAd();
            GameControllerScript._fullScreen = 0;
        }
        else
        {
            StartCoroutine(showInterstitial());
        }

    }


    IEnumerator showInterstitial()
    {
        yield return new WaitForSeconds(3);
        CSJAdvController._instance.ShowExpressInterstitialAd();
    }

    /// <summary>
    /// Reuses the oldest pooled cell or instantiates a new one, then appends it as the last child
    /// of bgParent. Appending is what keeps child index equal to cell index.
    /// </summary>
    public GridBG getGrid()
    {
        GridBG grid = null;
        if (gridPool.Count == 0)
        {
            grid = GameObject.Instantiate(gridPre).GetComponent<GridBG>();
        }
        else
        {
            grid = gridPool[0];
            gridPool.RemoveAt(0);
        }

        grid.transform.SetParent(bgParent);
        grid.gameObject.SetActive(true);
        return grid;
    }

    public void putBackGrid(GridBG grid)
    {
        gridPool.Add(grid);
        grid.transform.SetParent(null);
        grid.gameObject.SetActive(false);
    }

    public Word getWord()
    {
        Word word = null;
        if (wordPool.Count == 0)
        {
            word = GameObject.Instantiate(wordPre).GetComponent<Word>();
        }
        else
        {
            word = wordPool[0];
            wordPool.RemoveAt(0);
        }

        word.transform.SetParent(wordsParent);
        word.gameObject.SetActive(true);
        return word;
    }

    public void putBackWord(Word word)
    {
        wordPool.Add(word);
        word.transform.SetParent(null);
        word.gameObject.SetActive(false);
    }

    /// <summary>
    /// Finished words are placed under finishWordPre's own parent.
    /// </summary>
    public FinishWord getFinishWord()
    {
        FinishWord word = null;
        if (finishWordPool.Count == 0)
        {
            word = GameObject.Instantiate(finishWordPre).GetComponent<FinishWord>();
        }
        else
        {
            word = finishWordPool[0];
            finishWordPool.RemoveAt(0);
        }

        word.transform.SetParent(finishWordPre.transform.parent);
        word.gameObject.SetActive(true);
        return word;
    }

    /// <summary>
    /// Unlike the cell and tile pools, this keeps the word's parent and only hides it.
    /// </summary>
    public void putBackFinishWord(FinishWord word)
    {
        finishWordPool.Add(word);
        word.gameObject.SetActive(false);
    }
}

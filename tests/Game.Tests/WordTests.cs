/*
 * Plays the word level on seeded random layouts by dragging across numbered background cells, then
 * checks tile positions, the level and gold, and the reward popup. Grid finds the word panel and
 * TileAt reads the tile id in one cell. Each step checks where tiles sit before and after a drag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The word level and its reward popup.</summary>
public class WordTests : GameTest
{
    static ReallyUI Grid => GameObject.Find("GameSceneCanvas/WordPanel").GetComponent<ReallyUI>();
    /// <summary>
    /// Cells are bgParent's children in index order. A cell with no word, or a destroyed one caught
    /// by Unity's overloaded != null, gives -1.
    /// </summary>
    static int TileAt(int cell) => Grid.bgParent.GetChild(cell).GetComponent<GridBG>().word is Word w && w != null ? w.id : -1;

    [Fact]
    public void DraggingTwoPairsTogetherWinsTheLevel()
    {
        // Seeding before StartGame fixes the layout, so the cell numbers below stay valid.
        Random.InitState(1);
        StartGame();
        var game = GameControllerScript.Instance;
        int gold = game.GoldNum;
        // The README's level: 14 at cell 16 pairs right of 13 at 8, 2 at 39 right of 1 at 18.
        Assert.Equal(14, TileAt(16));
        // 16 → 2 is not a pair, so tile 14 stays in place.
        Program.Drag(new[] { 16, 2 });
        Assert.Equal(14, TileAt(16));

        // Dropping 14 right of 13 clears both cells 8 and 9.
        Program.Drag(new[] { 16, 9 });
        Assert.Equal(-1, TileAt(8));
        Assert.Equal(-1, TileAt(9));
        StandIn.Advance(1);
        // After one unit the matched word sits in the first finish slot.
        var slot = Grid.finishParent.GetChild(0).position;
        Assert.Contains(Object.FindObjectsOfType<FinishWord>(), f => f.transform.position == slot);

        // The path ends at 19, right of tile 1 at 18. The level does not change until time has
        // advanced.
        Program.Drag(new[] { 39, 32, 25, 26, 19 });
        Assert.Equal(1, game.LevelNum);
        StandIn.Advance(1.5f);
        Assert.Equal(2, game.LevelNum);
        // Winning the level pays 10 gold.
        Assert.Equal(gold + 10, game.GoldNum);
        Assert.Equal(1, game.OnDayAccomplishLevel);
        Assert.NotNull(GameObject.Find("ClearingWinRedPackageCanvas(Clone)"));
    }

    [Fact]
    public void RewardPopupPaysWhatItShowsDirectlyAndWithoutVideoOnceTheCountsAreUsed()
    {
        Random.InitState(2);
        StartGame();
        var game = GameControllerScript.Instance;
        for (int claim = 0; claim < 2; claim++)
        {
            if (claim == 1)
            {
                // Past level 6 the amount is rolled, and what the popup shows is what it pays.
                game.LevelNum = 10;
                // Zeroing every count makes the video button pay directly, with no video.
                game.TenAwardGetBut = game.EnghtAwardGetBut = game.SiexAwardGetBut = game.ThreeAwardGetBut = 0;
            }
            Grid.win(true);
            StandIn.Advance(4);
            var popup = GameObject.Find("ClearingWinRedPackageCanvas(Clone)");
            int shown = int.Parse(popup.transform.Find("ShowText/NumberText").GetComponent<Text>().text);
            int coins = game.RedPackgeNum;
            // The first claim uses the lower close button, and the second uses the video button.
            Click(claim == 0 ? "ClearingWinRedPackageCanvas(Clone)/下方关闭" : "ClearingWinRedPackageCanvas(Clone)/LookVideoGetAwardGetBut");
            Assert.Equal(coins + shown, game.RedPackgeNum);
            StandIn.Advance(1);
            Assert.Null(GameObject.Find("ClearingWinRedPackageCanvas(Clone)"));
            Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        }
        // Neither claim counted a video.
        Assert.Equal(0, GameControllerScript.TotalVideoNumber);
    }
}

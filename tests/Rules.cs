/* The rules that the jobs rest on, on the game's own classes in this process. */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Rules
{
    /// <summary>
    /// Runs once before any test in this class: it moves the process into a new temporary folder,
    /// so anything the game saves lands there, and gives SceneManager the game's scene list so
    /// Engine.Begin can load scenes by name.
    /// </summary>
    static Rules()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        SceneManager.build = Scenes.Build;
    }

    [Theory]
    [InlineData(0, 2, "")]
    [InlineData(49, 3, "score 50 to unlock")]
    [InlineData(50, 3, "")]
    [InlineData(99, 4, "score 100 to unlock")]
    [InlineData(100, 4, "")]
    public void CharactersAboveTheThirdUnlockAtFiftyPointsEach(int highScore, int character, string text)
    {
        // Board is loaded first so the saved values are set before the Start scene begins; one
        // 0.02-second frame then lets Start show the unlock text. From the data, characters up to
        // 2 are free, 3 needs 50 and 4 needs 100.
        Engine.Begin("Board");
        PlayerPrefs.SetInt("highScore", highScore);
        PlayerPrefs.SetInt("characterSelected", character);
        Engine.Begin("Start");
        Engine.Frame(0.02f);
        Assert.Equal(text, GameObject.Find("ScoreToUnlockDisplay").GetComponent<Text>().text);
    }

    [Fact]
    public void TowerPatternsFollowOneWithFourTwoWithThreeAndFourWithFive()
    {
        TransformY rows = new GameObject("Rows").AddComponent<TransformY>();
        rows.rowsArray = Enumerable.Range(0, 5).Select(i => new GameObject("Row" + i)).ToArray();
        string[] patterns = { "13", "04", "123", "024", "0134", "12", "23", "014", "034", "01", "34", "24", "02" };
        var followUps = new Dictionary<int, int> { [1] = 4, [2] = 3, [4] = 5 };
        var picks = new List<int>();
        for (int i = 0; i < 1000; i++)
        {
            rows.SimulatedStartMethodOfTransformY();
            // The active rows are joined into a pattern string and looked up. For example, rows 1
            // and 3 active give "13", pattern 1. A row set outside the list gives IndexOf -1, so
            // pick 0, which then fails the final check.
            picks.Add(Array.IndexOf(patterns, string.Concat(Enumerable.Range(0, 5).Where(r => rows.rowsArray[r].activeSelf))) + 1);
            // After pattern 1 the next must be 4, after 2 it must be 3, and after 4 it must be 5.
            if (i > 0 && followUps.TryGetValue(picks[i - 1], out int next)) Assert.Equal(next, picks[i]);
        }
        // Across 1000 draws every one of the 13 patterns appears at least once.
        Assert.Equal(Enumerable.Range(1, 13), picks.Distinct().OrderBy(p => p));
    }

    [Fact]
    public void RowAndFloorPalettesGoRoundTheTwentyEightTogether()
    {
        Engine.Begin("Main");
        Time.timeScale = 1f;
        // With the player inactive, only the position set below moves it, exactly 80 units (one
        // floor piece) per step.
        StartGame.Player.SetActive(false);
        for (int piece = 2; piece <= 60; piece++)
        {
            StartGame.Player.transform.position = Vector3.forward * (80f * (piece - 1));
            Engine.Frame(0.02f);
            // Two frames per step let the row manager and both colour counters react to the new
            // position.
            Engine.Frame(0.02f);
            // Palettes run from 1 to 28 and wrap. Piece 29 gives 28, piece 30 gives 1, and the
            // floor counter stays one ahead, so 28 is followed by 1.
            int palette = (piece - 1) % 28 + 1;
            Assert.Equal(palette, RowManager.lastPrefabIndex);
            Assert.Equal(palette, RowColors._counter);
            Assert.Equal(palette % 28 + 1, RowFloorColors.counter);
        }
    }

    [Fact]
    public void TheInterstitialShowsAtTheSixthToEighthRoundThenTheCountStartsAgain()
    {
        var shownAt = new List<int>();
        for (int round = 1; round <= 16; round++)
        {
            AdMob ads = new GameObject("GameManager").AddComponent<AdMob>();
            Engine.Call(ads, "Start");
            int before = InterstitialAd.ShownCount;
            // Two calls in each round still count as at most one showing, because only a rise in
            // ShownCount is recorded.
            ads.PopUpInterstitial();
            ads.PopUpInterstitial();
            if (InterstitialAd.ShownCount > before) shownAt.Add(round);
        }
        // Each round uses a new AdMob object, yet showings come at rounds 6 to 8 and again at 14
        // to 16, so the count carries across objects and starts again after eight rounds.
        Assert.Equal(new[] { 6, 7, 8, 14, 15, 16 }, shownAt);
    }
}

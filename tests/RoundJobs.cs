/* The round, through the start program: instructions, lanes, score, track, crash, pause, restart, sharing and ads. */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RoundJobs
{
    [Fact]
    public void TheFirstRoundWaitsForTheInstructionsAndLaterOnesDoNot()
    {
        using var game = new Game();
        // On a fresh folder the first Confirm brings up the instructions with time stopped and
        // audio paused.
        string screen = game.Send("wait 3", "press ConfirmBTN");
        Assert.Contains("shows: PauseBTN, Instructions", screen);
        Assert.Contains("time scale 0, audio paused", screen);
        // A second later nothing has moved (player still at z -20, rows still at y -2.1), because
        // the time scale is 0.
        screen = game.Send("wait 1");
        Assert.Contains(" z -20 ", screen);
        Assert.Contains("rows y -2.1 ", screen);
        Assert.Contains("shows: PauseBTN\n", game.Send("press SameAsStart").Replace("\r", ""));
        // Once the instructions are dismissed, time runs again and the player moves forward from
        // -20.
        Assert.True(game.Send("wait 0.5").Contains("time scale 1\n") && game.Z > -20);
        game.Crash();
        // Restarting after a crash shows only the pause button, with time already running, so the
        // instructions appear only in the first round.
        Assert.Contains("shows: PauseBTN\n", game.Send("wait 0.6", "press RestartTheGame").Replace("\r", ""));
        Assert.Contains("time scale 1", game.Screen);
    }

    [Fact]
    public void TapsChangeOneLaneAtATimeWithinTheFiveLanes()
    {
        using var game = new Game().Play();
        // Within 0.05 seconds of a tap the player is tilting, and after 0.2 seconds it rests at x
        // 2; lanes are two units apart, which is why Game.Steer halves x to get a lane.
        Assert.DoesNotContain("tilt 0,", game.Send("tap right", "wait 0.05"));
        Assert.Contains(" x 2 ", game.Send("wait 0.2"));
        // Three more rights from x 2 stop at x 4, so the outer lanes at -4 and 4 bound the five
        // lanes.
        Assert.Contains(" x 4 ", game.Send("tap right", "tap right", "tap right", "wait 0.2"));
        Assert.Contains(" x 2 ", game.Send("tap left", "wait 0.2"));
        Assert.Contains(" x -4 ", game.Send("tap left", "tap left", "tap left", "tap left", "wait 0.3"));
        float z = game.Z;
        // The camera trails the player by six units on z; the expected value uses at most two
        // decimals to match the printed screen. For example, a player at z 12.5 puts the camera at
        // 6.5.
        Assert.True(game.Send("wait 0.2").Contains($"camera z {game.Z - 6:0.##}") && game.Z > z);
    }

    [Fact]
    public void PassingAFreeLaneScoresAndANewBestIsTheHighScore()
    {
        using var game = new Game().Play();
        // The first point comes between z 1 and 5 and the second between 5 and 9, matching towers
        // four units apart from z 5 onward (see the loop below).
        game.Steer("text ScoreText: 1");
        Assert.InRange(game.Z, 1f, 5f);
        game.Steer("text ScoreText: 2");
        Assert.InRange(game.Z, 5f, 9f);
        game.Steer("text ScoreText: 3");
        game.Crash();
        // In a fresh folder the best score equals this run's score of 3.
        Assert.Contains("text HighScoreRestScreen: 3", game.Send("wait 0.6"));
    }

    [Fact]
    public void TheTrackComesFromThePoolRisesAndChangesPalette()
    {
        using var game = new Game().Play();
        // At the start, one of the six pooled towers is in use and the palette counters stand at
        // rows 1, floor 2, pieces 1.
        Assert.Contains("track: floor z 0, towers 1 of 6, palette rows 1 floor 2 pieces 1,", game.Screen);
        float low = game.Number(@"rows y (\S+)");
        game.Send("wait 0.2");
        // After 0.2 seconds the rows have risen at least half a unit but are still below -0.1; by
        // 0.6 seconds they rest at y 0.
        Assert.InRange(game.Number(@"rows y (\S+)"), low + 0.5f, -0.1f);
        Assert.Contains("rows y 0 ", game.Send("wait 0.4"));
        // Towers at z 5, 9, 13 and onward to 97 each announce at least one blocked lane as an x
        // value.
        for (float tower = 5; tower < 100; tower += 4)
            Assert.Matches(@"blocks x -?\d", game.Steer($"next tower z {tower} "));
        // Reaching the floor piece at z 80 moves each palette counter on by one, while no more
        // than six towers are in use.
        Assert.Matches(@"track: floor z 80, towers \d of 6, palette rows 2 floor 3 pieces 2,", game.Steer("floor z 80,"));
        // The object count stays between 80 and 100 after a hundred units of track, so old track
        // does not pile up.
        Assert.InRange(game.Number(@"objects (\d+)"), 80, 100);
    }

    [Fact]
    public void TheBackgroundFollowsThePlayerAndEasesToTheFloorColour()
    {
        using var game = new Game().Play();
        // The background sits at most 0.2 units behind the player and starts with the bottom
        // colour 255 117 201.
        Assert.InRange(game.Number(@"background z (\S+) bottom 255 117 201"), game.Z - 0.2f, game.Z);
        game.Steer("floor bottom 186 173 123");
        int red = (int)game.Number(@"background z \S+ bottom (\d+)");
        game.Steer("pieces 3");
        // After the floor turns to 186 173 123, the background's red has fallen further by the
        // next piece but not below 186, so it eases toward the floor colour instead of jumping to
        // it.
        Assert.InRange((int)game.Number(@"background z \S+ bottom (\d+)"), 186, red - 1);
    }

    [Fact]
    public void ACrashPlaysTheSoundLeavesTheExplosionAndStopsScoring()
    {
        using var game = new Game().Play();
        string screen = game.Crash();
        Assert.Contains("(sound) GameManager plays", screen);
        Assert.Contains("explosion z", screen);
        string score = Regex.Match(screen, @"text ScoreText: \d+").Value;
        // The score captured at the crash is unchanged 0.3 seconds later, so scoring stops once
        // the player hits a tower.
        Assert.Contains(score, game.Send("wait 0.3"));
    }

    [Fact]
    public void HalfASecondAfterACrashTheRestartScreenShowsAndTimeStops()
    {
        using var game = new Game().Play();
        game.Crash();
        // Waiting 0.6 seconds gets past the half-second delay before the restart screen.
        string screen = game.Send("wait 0.6");
        Assert.Contains("shows: RestartScreen\n", screen.Replace("\r", ""));
        Assert.DoesNotContain("explosion", screen);
        Assert.Matches(@"text ScoreRestScreen: \d+\s+text HighScoreRestScreen: \d+", screen);
        // The palette counters are back at rows 1, floor 1, pieces 0 and time is stopped, ready
        // for the next round.
        Assert.Contains("palette rows 1 floor 1 pieces 0", screen);
        Assert.Contains("time scale 0", screen);
    }

    [Fact]
    public void PauseStopsTimeAndTheMusicAndResumeGoesOn()
    {
        using var game = new Game().Play();
        string screen = game.Send("press PauseTheGame");
        Assert.Contains("shows: ResumeBTN", screen);
        // Pausing sets the time scale to 0 and pauses the player's audio; the player's z stays the
        // same through half a second.
        Assert.Contains("time scale 0, player audio paused", screen);
        float z = game.Z;
        game.Send("wait 0.5");
        Assert.Equal(z, game.Z);
        Assert.Contains("shows: PauseBTN\n", game.Send("press PauseTheGame").Replace("\r", ""));
        // Pressing the same button again resumes: time scale 1 and the player moves on from where
        // it stopped.
        Assert.Contains("time scale 1\n", game.Send("wait 0.2").Replace("\r", ""));
        Assert.True(game.Z > z);
    }

    [Fact]
    public void TheRestartScreenRestartsGoesBackAndOpensTheBoard()
    {
        using var game = new Game().Play();
        game.Crash();
        // The restart screen leads three ways: the Main scene again, the Start scene, and the
        // Board scene.
        Assert.Contains("scene: Main", game.Send("wait 0.6", "press RestartTheGame"));
        game.Crash();
        Assert.Contains("scene: Start", game.Send("wait 0.6", "press GoBackToStartScreen"));
        game.Play().Crash();
        Assert.Contains("scene: Board", game.Send("wait 0.6", "press LoadBoard"));
    }

    [Fact]
    public void SharingOpensTheUrlsWithTheHighScore()
    {
        using var game = new Game().Play();
        game.Steer("text ScoreText: 2");
        game.Crash();
        // Both share addresses end with the best score, 2, and the address for Facebook is
        // followed by an empty description.
        Assert.Matches(@"\(open URL\) http://twitter\.com/intent/tweet\?text=\S+2&lang=en", game.Send("press ShareOnTwitter"));
        Assert.Matches(@"\(open URL\) https://www\.facebook\.com/dialog/feed\?app_id=.*2&description=", game.Send("press ShareOnFacebook"));
    }

    [Fact]
    public void TheInterstitialShowsFirstAtTheEndOfTheSixthRound()
    {
        using var game = new Game();
        string screen = game.Send("wait 3", "press ConfirmBTN");
        // Starting the first round loads a banner at the top and an interstitial.
        Assert.Contains("(ad) banner banner-unit loaded at Top", screen);
        Assert.Contains("(ad) interstitial interstitial-unit loaded", screen);
        game.Send("press SameAsStart");
        for (int round = 1; round <= 6; round++)
        {
            game.Crash();
            // Only the sixth crash shows the interstitial; in each earlier round, restarting
            // destroys the loaded interstitial.
            Assert.Equal(round == 6, game.Send("wait 0.6").Contains("(ad) interstitial interstitial-unit shown"));
            if (round < 6) Assert.Contains("(ad) interstitial interstitial-unit destroyed", game.Send("press RestartTheGame"));
        }
        // Opening the board destroys the banner.
        Assert.Contains("(ad) banner banner-unit destroyed", game.Send("press LoadBoard"));
    }
}

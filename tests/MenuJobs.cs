/* The menus, through the start program: splash, start screen, characters, mute, story and quit. */
using Xunit;

public class MenuJobs
{
    /// <summary>
    /// Each test starts its own program in a new temporary folder, so best scores and choices saved
    /// by one test never reach another; only Restart reuses a folder, which is how persistence is
    /// checked.
    /// </summary>
    [Fact]
    public void SplashLoadsTheStartScreenAfterTwoSeconds()
    {
        using var game = new Game();
        Assert.StartsWith("scene: Splash", game.Screen);
        // The splash is still up at 1.9 seconds and gone by 2.1, which pins the switch to the
        // start screen between the two.
        Assert.StartsWith("scene: Splash", game.Send("wait 1.9"));
        Assert.StartsWith("scene: Start", game.Send("wait 0.2"));
    }

    [Fact]
    public void ArrowsWrapAndLockedCharactersAskForTheirScore()
    {
        using var game = new Game();
        Assert.Contains("shows: Character0,", game.Send("wait 3"));
        // Left from the first character wraps to the last, Character4, so the row of five is
        // circular in both directions.
        string screen = game.Send("press ToggleLeft");
        Assert.Contains("shows: Character4,", screen);
        Assert.Contains("text ScoreToUnlockDisplay: score 100 to unlock", screen);
        Assert.Contains("shows: Character0,", game.Send("press ToggleRight"));
        // Three rights from Character0 reach Character3, the first character that needs a score
        // (50), while Character4 needs 100.
        screen = game.Send("press ToggleRight", "press ToggleRight", "press ToggleRight");
        Assert.Contains("shows: Character3,", screen);
        Assert.Contains("text ScoreToUnlockDisplay: score 50 to unlock", screen);
        // Carriage returns are removed so the check holds with either line ending, and the newline
        // right after the colon proves the unlock text is empty for Character2, not just that it
        // begins the same way.
        Assert.Contains("text ScoreToUnlockDisplay: \n", game.Send("press ToggleLeft").Replace("\r", ""));
    }

    [Fact]
    public void TheStartScreenShowsTheBestScoreOfEarlierRuns()
    {
        using var game = new Game();
        Assert.Contains("text HighScoreDisplay: 0", game.Send("wait 3"));
        // One point is scored and the round crashed; the 0.6-second wait lets the restart screen
        // appear before going back.
        game.Play().Steer("text ScoreText: 1");
        game.Crash();
        Assert.Contains("text HighScoreDisplay: 1", game.Send("wait 0.6", "press GoBackToStartScreen"));
        using var again = game.Restart();
        // A new program in the same folder still shows 1, so the best score is stored on disk, not
        // only in memory.
        Assert.Contains("text HighScoreDisplay: 1", again.Send("wait 3"));
    }

    [Fact]
    public void ConfirmStartsTheRoundWithAnOpenCharacterOnly()
    {
        using var game = new Game();
        // Two lefts from Character0 land on Character3, which is locked at a best score of 0, so
        // Confirm leaves the player on the start screen.
        game.Send("wait 3", "press ToggleLeft", "press ToggleLeft");
        Assert.StartsWith("scene: Start", game.Send("press ConfirmBTN"));
        // One more left reaches Character2, which is open, and the round starts with that
        // character's clone as the player.
        Assert.Contains("player Character2(Clone)", game.Send("press ToggleLeft", "press ConfirmBTN"));
        using var again = game.Restart();
        // The restarted program opens on Character2, so a confirmed choice is saved.
        Assert.Contains("shows: Character2,", again.Send("wait 3"));
    }

    [Fact]
    public void MuteSwapsTheButtonsAndMutesTheNextRound()
    {
        using var game = new Game();
        game.Send("wait 3");
        Assert.Contains("shows: Character0, MuteMusicBTN", game.Send("press MuteTheMusic"));
        Assert.Contains("shows: Character0, MusicBTN", game.Send("press MuteTheMusic"));
        // A third press leaves the music muted (an odd count), and the round carries that state
        // over to the player.
        game.Send("press MuteTheMusic");
        Assert.Contains(", player muted", game.Send("press ConfirmBTN"));
    }

    [Fact]
    public void StoryPagesWrapLeftAndReturnPastTheLastPage()
    {
        using var game = new Game();
        game.Send("wait 3");
        Assert.Contains("shows: Page0", game.Send("press EnterStory"));
        // Left from the first page wraps to Page2, but right from Page2 leaves the story instead
        // of wrapping to Page0.
        Assert.Contains("shows: Page2", game.Send("press ToggleLeft"));
        Assert.StartsWith("scene: Start", game.Send("press ToggleRight"));
        game.Send("press EnterStory");
        Assert.Contains("shows: Page1", game.Send("press ToggleRight"));
        Assert.Contains("shows: Page2", game.Send("press ToggleRight"));
        Assert.StartsWith("scene: Start", game.Send("press ToggleRight"));
        game.Send("press EnterStory");
        Assert.StartsWith("scene: Start", game.Send("press QuitTheStory"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        using var game = new Game();
        game.Send("wait 3", "press QuitTheGame");
        // Exited waits up to five seconds for the program and also needs exit code 0, so a crash
        // on quitting fails the test.
        Assert.True(game.Exited);
    }
}

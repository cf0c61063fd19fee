/*
 * Runs the player on scripted input and checks the printed scenes, drawn textures and shown names,
 * along with PlayerPrefs. PlayerPrefs, Console output and the player's state are all static, so
 * each test starts from cleared prefs, and Play swaps the console writer before each run.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job through the player as it starts: input lines in, output and PlayerPrefs checked.
/// </summary>
public class GameTests
{
    const string NoProgress = "shown: level1Unlocked level2Locked level3Locked level4Locked level5Locked level6Locked";

    /// <summary>
    /// xUnit makes a new instance for each test, so this clears progress left behind by an earlier
    /// test.
    /// </summary>
    public GameTests() => PlayerPrefs.DeleteAll();

    static string Play(string input, params string[] args)
    {
        var output = new StringWriter();
        // Console.Out is global, so this writer collects all output until the next Play replaces
        // it.
        Console.SetOut(output);
        Program.Run(args, new StringReader(input));
        return output.ToString();
    }

    /// <summary>
    /// Lists the scene loads in order, taken from the "scene &lt;name&gt;" lines that Load prints.
    /// </summary>
    static string[] Scenes(string output) =>
        Regex.Matches(output, "^scene (\\w+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void BackgroundCoversTheScreen()
    {
        Assert.Contains("selectionLevelBG (0, 0, 1280, 720)", Play("\n"));
        // The background scales with Screen, so custom sizes show in the drawn rectangle.
        Assert.Contains("selectionLevelBG (0, 0, 1920, 1440)", Play("\n", "-screen-width", "1920", "-screen-height", "1440"));
    }

    [Fact]
    public void MenuShowsLevelsFromSavedProgress()
    {
        Assert.Contains(NoProgress, Play("\n"));
        PlayerPrefs.SetInt("SavedLevel1", 1);
        PlayerPrefs.SetInt("SavedLevel2", 2);
        // SavedLevel1 and SavedLevel2 unlock levels 2 and 3, and level 1 shows as unlocked even
        // with no progress.
        Assert.Contains("shown: level1Unlocked level2Unlocked level3Unlocked level4Locked", Play("\n"));
        PlayerPrefs.SetInt("SavedLevel3", 3);
        Assert.Contains("shown: level1Unlocked level2Unlocked level3Unlocked level4Unlocked", Play("\n"));
    }

    [Fact]
    public void ClickLoadsOnlyAnUnlockedLevel()
    {
        Assert.Equal(new[] { "MainMenu", "level1" }, Scenes(Play("click 320 480")));
        // (640, 480) lies in level 2's box, which is locked, and (640, 20) lies below every box,
        // so neither loads a scene.
        Assert.Equal(new[] { "MainMenu" }, Scenes(Play("click 640 480\nclick 640 20")));
    }

    [Fact]
    public void GoalSavesProgressAndReturnsToMenu()
    {
        Assert.Equal(new[] { "MainMenu", "level1" }, Scenes(Play("load level1\nenter Enemy\nwait 5")));
        Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel1"));
        Assert.Equal(new[] { "MainMenu", "level1" }, Scenes(Play("load level1\nenter Player\nwait 1.5")));
        Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel1"));
        // Per these asserts, a Player entering saves progress after 1.5 seconds, but the menu
        // returns only after another 0.5; an Enemy entering saves nothing.
        Assert.Equal(new[] { "MainMenu", "level1", "MainMenu" }, Scenes(Play("load level1\nenter Player\nwait 1.5\nwait 0.5")));
        // A hit in level2 saves 2 and returns to the menu within that one line.
        Assert.Equal(new[] { "MainMenu", "level2", "MainMenu" }, Scenes(Play("load level2\nhit")));
        Assert.Equal(2, PlayerPrefs.GetInt("SavedLevel2"));
    }

    [Fact]
    public void ResetClearsAllProgress()
    {
        PlayerPrefs.SetInt("SavedLevel1", 1);
        string output = Play("load Reset\nload MainMenu\n\n");
        Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel1"));
        // The final blank line gives the reloaded menu one frame, and its shown names must match
        // no progress.
        Assert.EndsWith(NoProgress + Environment.NewLine, output);
    }
}

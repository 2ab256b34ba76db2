/*
 * Drives the game through Program.Command lines, as a user typing into the host would, and checks
 * the console lines those frames print and the PlayerPrefs they leave behind. The constructor
 * resets the static engine and menu state and restarts at the menu scene before each test. Run
 * then returns only the output of the lines it is given.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests share one class, so they run one at a time.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // PlayerPrefs.Load reads this file inside Program.Start, so deleting it first keeps
        // settings saved by an earlier test from carrying over.
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Menu.isQuit = false;
        Screen.width = 1280;
        Screen.height = 720;
        // Redirected before Program.Start so that startup lines, such as the interstitial request,
        // are captured too.
        Console.SetOut(output);
        Program.Start();
    }

    string Run(params string[] lines)
    {
        // Clearing first makes the result, and any later output.ToString(), hold only these lines'
        // output.
        output.GetStringBuilder().Clear();
        foreach (var line in lines) Program.Command(line);
        return output.ToString();
    }

    [Fact]
    public void MenuStartStoresTrueUnlessExactlyFalse()
    {
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetString("SoundOn", "false");
        PlayerPrefs.Save();
        // Restarting makes PlayerPrefs.Load read back the values just saved, as a relaunch of the
        // app would.
        Program.Start();
        Run("look");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
    }

    [Fact]
    public void MusicAndSoundButtonsFlipTheirSettingsAndTheMusicFollowsOnTheNextFrame()
    {
        // Each click is a single frame, and the music object only changes on the frame after its
        // button is tapped.
        Assert.DoesNotContain("MenuAudio", Run("click 1100 440", "click 1100 330"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Contains("MenuAudio inactive", Run("look"));
        Assert.Contains("button musicOff", output.ToString());
        Assert.Contains("MenuAudio active", Run("click 1100 330", "click 1100 440", "look"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
    }

    [Fact]
    public void MenuButtonsFollowTheScreenWhenTheDeviceTurns()
    {
        Run("look");
        Screen.width = 720;
        Screen.height = 1280;
        // The expected rectangle is a set of fractions of the screen: 590.4 = 0.82 × 720 and 93.6
        // = 0.13 × 720. On 1280×720 the same button spans x 1049.6 to 1216 and y 288 to 381.6,
        // where the click 1100 330 lands.
        Assert.Contains("button musicOn 590.4,512 93.6x166.4", Run("look"));
    }

    [Fact]
    public void EscapeOpensTheQuitDialogAndNoOrEscapeClosesIt()
    {
        var dialog = Run("key Escape", "look");
        Assert.Contains("texture exit-bg 256,144 768x432", dialog);
        Assert.Contains("button texQuit", dialog);
        Assert.DoesNotContain("button missionBtn", dialog);
        Assert.Contains("button missionBtn", Run("click 850 460", "look"));
        Assert.Contains("button missionBtn", Run("key Escape", "key Escape", "look"));
    }

    [Fact]
    public void QuitButtonQuits()
    {
        Run("key Escape");
        Assert.False(Program.Command("click 400 460"));
        // Quit is the last line printed, so nothing runs after it within that frame.
        Assert.EndsWith("\nQuit\n", output.ToString());
    }

    [Fact]
    public void MissionButtonShowsTheIndicatorAndLoadsLevelOne()
    {
        Assert.EndsWith("\nActivityIndicator Large\nLoadLevel 1\n", Run("click 700 550"));
        // The menu's objects were destroyed when level 1 loaded at the end of the click frame, so
        // nothing from the menu prints again.
        Assert.Equal("", Run("look"));
    }

    [Fact]
    public void MoreAppsAndStoreButtonsOpenTheirPages()
    {
        Assert.EndsWith("\nOpenURL https://play.google.com/store/apps/dev?id=0000000000000000000\n", Run("click 100 330"));
        Assert.EndsWith("\nOpenURL https://play.google.com/store/apps/details?id=com.example.gunship.battle\n", Run("click 100 440"));
    }

    [Fact]
    public void ShareButtonSharesTheStoreLink()
    {
        Assert.EndsWith("\nShare https://play.google.com/store/apps/details?id=com.example.gunship.battle\n", Run("click 450 550"));
    }

    [Fact]
    public void InterstitialIsRequestedAtStartAndShownOnce()
    {
        var frames = Run("look", "wait 3");
        Assert.StartsWith("Interstitial requested ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", frames);
        Assert.Single(frames.Split('\n'), l => l == "Interstitial shown ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
    }

    [Fact]
    public void EnemiesComeAfterSixteenSecondsAndADestroyedOneComesBack()
    {
        Run("click 700 550");
        // Here "wait 15.9" runs 159 frames of 0.1 s.
        Assert.DoesNotContain("Instantiate", Run("wait 15.9"));
        var enemies = Run("wait 0.5").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(new[]
        {
            "Instantiate enemy1(Clone) at (0.05422841, 1.028054, -0.20699)",
            "Instantiate enemy2(Clone) at (0.0679744, 1.047947, -0.1808968)",
            "Instantiate enemy3(Clone) at (0.05422841, 1.028054, -0.20699)",
            "Instantiate enemy4(Clone) at (0.05040468, 1.025586, -0.2015723)",
            "Instantiate enemy5(Clone) at (0.05331565, 1.026737, -0.2241029)",
        }, enemies);
        // Destroying a clone makes the spawner create it again on that same frame, at the position
        // it had before.
        Assert.Equal(enemies[1] + "\n", Run("destroy enemy2(Clone)"));
        Assert.Equal("", Run("wait 1"));
    }
}

/*
 * Drives the example through Program.Build and Program.Command, then checks objects found by name
 * in Engine.objects and the lines written to the console. Engine.objects, Input, Screen and Time
 * are static, so the constructor resets the object list, the console writer, the prefs file and
 * the screen size before each test; xUnit makes a new JobTests for every test. Time.time is not
 * reset, so the tests only compare times relative to their own start. Each test either calls Start
 * to build and run the first frame or rebuilds by hand to change state in between.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Collects everything the stubs print (loads, URLs, quits, analytics screens, ads) so Printed
    /// can compare it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // The GameObject constructor adds itself to this static list, so without clearing it the
        // objects of earlier tests would still get frames.
        Engine.objects.Clear();
        Console.SetOut(output);
        // PlayerPrefs stores its values in this file in the working directory; deleting it makes
        // every key read 0 until a test or a script sets it.
        File.Delete("PlayerPrefs.txt");
        (Screen.width, Screen.height) = (1024, 768);
    }

    // Builds the example's scene and runs its first frame, then the example's commands.
    static void Start(params string[] commands)
    {
        Program.Build();
        Engine.Frame(0);
        Run(commands);
    }

    static void Run(params string[] commands) => Array.ForEach(commands, Program.Command);

    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    static bool[] Active(params string[] names) => names.Select(n => Find(n).activeSelf).ToArray();

    /// <summary>
    /// TrimEnd removes the final newline so the split leaves no empty last entry; with nothing
    /// printed the result is one empty string.
    /// </summary>
    string[] Printed() => output.ToString().TrimEnd().Split(Environment.NewLine);

    [Fact]
    public void Bord_PinsCornersAndLeavesOtherTypes()
    {
        GameObject other = new GameObject("Other");
        other.transform.position = new Vector3(1, 2, 3);
        other.AddComponent<bord>().type = 3;
        Start();
        // These match the camera's ScreenToWorldPoint for the bottom corners at depth 8 on a
        // 1024x768 screen: h = 8·tan 30° ≈ 4.62, aspect ≈ 1.33, so x = ±(4.62·1.33) ≈ ±6.16 and y
        // = -4.62.
        Assert.Equal("(-6.16, -4.62, 8.00)", Find("LeftCorner").transform.position.ToString());
        Assert.Equal("(6.16, -4.62, 8.00)", Find("RightCorner").transform.position.ToString());
        Assert.Equal("(1.00, 2.00, 3.00)", other.transform.position.ToString());
    }

    [Fact]
    public void DestroyThisTimed_RemovesObjectAfterDestroyTime()
    {
        // 490 frames of 0.01 s have run, so the blast is still alive; the next 20 frames pass its
        // five-second mark.
        Start("wait 4.9");
        GameObject blast = Find("Blast");
        Assert.True(blast);
        Run("wait 0.2");
        // Uses Object's implicit bool, which turns false once Time.time reaches destroyAt; the
        // following Find shows that the frame has also removed it from the list.
        Assert.False(blast);
        Assert.Null(Find("Blast"));
    }

    [Fact]
    public void MenuScript_ButtonsScaleToScreenAndMatrixIsRestored()
    {
        Matrix4x4 before = GUI.matrix;
        // The same three menu buttons are clicked at 1024x768 and again at 2048x1536 with every
        // coordinate doubled, so the hits depend on the buttons scaling with the screen; the click
        // at 100,100 hits nothing and prints nothing.
        Start("click 512 340", "click 512 450", "click 512 560", "click 100 100", "screen 2048 1536",
            "click 1024 680", "click 1024 900", "click 1024 1100");
        Assert.Equal(before, GUI.matrix);
        string[] menu = { "LoadLevel LevelSelection", "LoadLevel options", "Quit" };
        // Index 0 is the "Screen Main Menu" line logged on the first frame, so it is skipped.
        Assert.Equal([.. menu, .. menu], Printed()[1..]);
    }

    [Fact]
    public void RampDownParticle_DelaysThenFadesToZero()
    {
        Start("wait 0.5");
        ParticleEmitter emitter = Find("Blast").GetComponent<ParticleEmitter>();
        Assert.Equal((false, 20f), (emitter.emit, emitter.minEmission));
        Run("wait 1");
        Assert.Equal((true, 20f), (emitter.emit, emitter.maxEmission));
        Run("wait 1");
        // Halfway through the one-second fade, the emission is about half of 20.
        Assert.InRange(emitter.minEmission, 9.5f, 10.5f);
        Run("wait 1");
        Assert.Equal((0f, 0f), (emitter.minEmission, emitter.maxEmission));
    }

    [Fact]
    public void FPS_LeftHalfDragTurnsAndJumpLands()
    {
        Start("touch Began 100 100", "touch Moved 150 100 50 0", "touch Ended 150 100");
        Transform player = Find("Player").transform;
        // The 50-pixel drag on the left half turns the player by 2 degrees, which is turnSpeed
        // times a unit-length delta.
        Assert.Equal(2, player.eulerAngles.y);
        Run("touch Began 600 100", "touch Moved 650 100 50 0", "button Jump");
        // A drag that begins at x 600 is on the right half, so it does not turn the player.
        Assert.Equal(2, player.eulerAngles.y);
        Assert.True(player.position.y > 0);
        Run("wait 2");
        Assert.Equal(0, player.position.y);
    }

    [Fact]
    public void MainMenu_SoundSettingLastsToNextStart()
    {
        Start();
        Assert.Equal(1, PlayerPrefs.GetInt("SoundsOn"));
        Assert.Equal([true, true, false], Active("SoundOn", "soundObj", "SoundOff"));
        Run("call SoundOnFunction");
        // Clearing and calling Start again rebuilds the scene, and only the prefs file carries the
        // sound setting across.
        Engine.objects.Clear();
        Start();
        Assert.Equal([false, false, true], Active("SoundOn", "soundObj", "SoundOff"));
        Run("call SoundOffFunction");
        Assert.Equal([true, true, false], Active("SoundOn", "soundObj", "SoundOff"));
    }

    [Fact]
    public void MainMenu_StartUnlocksLevelsAndLogsScreenWhenAnalyticsIsThere()
    {
        PlayerPrefs.SetInt("level2", 1);
        PlayerPrefs.SetInt("level3", 5);
        Time.timeScale = 0;
        Start();
        // Level 1 is set to 1 and level 2 stays 1, while the 5 stored for level 3 and the missing
        // level 6 both read as 0.
        Assert.Equal([1, 1, 0, 0], new[] { "level1", "level2", "level3", "level6" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(1, Time.timeScale);
        Engine.objects.Clear();
        Program.Build();
        // Awake has already stored the analytics instance, so clearing it here makes the second
        // run's first frame log nothing; Printed therefore holds only the first run's line.
        GoogleAnalytics.instance = null;
        Engine.Frame(0);
        Assert.Equal(["Screen Main Menu"], Printed());
    }

    [Fact]
    public void MainMenu_BackButtonShowsAdAndAsksToQuit()
    {
        Start("key Escape", "key Escape");
        Assert.Equal([false, true], Active("MainPanal", "QuitPanal"));
        Run("call No");
        Assert.Equal([true, false], Active("MainPanal", "QuitPanal"));
        Run("call Yes");
        // Both Escape presses show an ad, and then Yes quits.
        Assert.Equal(["Interstitial ad shown", "Interstitial ad shown", "Quit"], Printed()[1..]);
    }

    [Fact]
    public void MainMenu_PlayStoreLinksAndPauseButtons()
    {
        Start("call play", "call MoreGames", "call RateUs", "call Armslead", "call Safari", "call CommandoCounterStrike", "call FncPause", "call ABSC");
        Assert.True(Find("Loading").activeSelf);
        string[] printed = Printed();
        // printed[1..2] is the single line after the analytics screen, and ^1 is the last line
        // printed by the calls.
        Assert.Equal(["LoadLevel LevelSelection", "Hello World"], printed[1..2].Append(printed[^1]));
        // The five lines that follow must be five different https links.
        Assert.Equal(5, printed[2..7].Where(l => l.StartsWith("OpenURL https://")).Distinct().Count());
    }

    [Fact]
    public void FacebookSharing_OpensFeedDialogWithSpacesEscaped()
    {
        Start();
        FacebookSharing share = Find("Menu").GetComponent<FacebookSharing>();
        (share.AppID, share.Link, share.Picture, share.Name, share.Caption, share.Description) = ("1", "L", "P", "a b", "c d", "e f g");
        Run("call ShareScoreOnFB");
        Assert.Equal("OpenURL https://www.facebook.com/dialog/feed?app_id=1&link=L&picture=P&name=a%20b&caption=c%20d"
            + "&description=e%20f%20g&redirect_uri=https://facebook.com/", Printed()[^1]);
    }
}

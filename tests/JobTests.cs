/*
 * Plays the game's jobs through the same text commands Program reads, then checks objects, texts,
 * time scale, stored prefs and console output. Start resets the static state that the engine and
 * game share (console output, the prefs file, time scale, touches, axes, the scene list), then
 * loads a scene and runs one frame so Awake and Start have run. Ride does that for the platform
 * scene and presses Play first. The lookup helpers search every object, hidden ones included, and
 * O and C expect exactly one object with the name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The jobs of ../shared/jobs.md, each from a fresh scene and fresh PlayerPrefs, run by commands.
public class JobTests
{
    const string Coin = "send coin OnTriggerEnter2D wheel";
    readonly StringWriter output = new();

    void Start(string scene, int best = 0)
    {
        Console.SetOut(output);
        // The prefs file is deleted and reloaded so each test starts with nothing stored but the
        // given best.
        File.Delete(PlayerPrefs.file);
        PlayerPrefs.Reload();
        PlayerPrefs.SetInt("highscore", best);
        (Time.timeScale, Input.touches, Application.isPlaying) = (1, new Touch[0], true);
        Input.axes.Clear();
        Scenes.Build();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    void Ride(params string[] lines)
    {
        Start("platform");
        Do(lines.Prepend("send Canvas Play").ToArray());
    }

    static void Do(params string[] lines) => Array.ForEach(lines, Program.Run);
    static GameObject[] All(params string[] names) => SceneManager.GetActiveScene().GetRootGameObjects().Where(o => names.Contains(o.name)).ToArray();
    static GameObject O(string name) => All(name).Single();
    static bool On(string name) => O(name).activeSelf;
    static T C<T>(string name) => O(name).GetComponent<T>();
    static float Pitch => C<AudioSource>("bike").pitch;

    [Fact]
    public void LoadingSceneLoadsPlatform()
    {
        Start("load");
        // One more frame lets the next scene swap in, leaving a single Canvas.
        Do("wait 0.02");
        Assert.Single(All("Canvas"));
    }

    [Fact]
    public void StartScreen()
    {
        Start("platform", best: 7);
        Assert.True(!C<MeshRenderer>("points").enabled && On("start") && On("img") && !C<Text>("topscore").enabled);
        Assert.Equal(("High Score: 7", 0f), (C<Text>("Highscore").text, Time.timeScale));
    }

    [Fact]
    public void Play()
    {
        Ride();
        Assert.True(!On("start") && !On("img") && C<MeshRenderer>("points").enabled && C<Text>("topscore").enabled && On("pause"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CoinScoresOnlyForAWheelAndOnceTillItComesBack()
    {
        // front has no wheel tag, so the coin stays shown; two wheel contacts in a row then score
        // only 1.
        Ride("send coin OnTriggerEnter2D front");
        Assert.True(C<SpriteRenderer>("coin").enabled);
        Do(Coin, Coin);
        Assert.True(C<TextMesh>("points").text == "1" && C<AudioSource>("coins").isPlaying && !C<SpriteRenderer>("coin").enabled);
        Do("wait 5");
        Assert.True(C<SpriteRenderer>("coin").enabled);
    }

    [Fact]
    public void RampAndObstacles()
    {
        Ride();
        GameObject[] obstacles = All("obstacle1", "obstacle2", "obstacle3");
        Assert.DoesNotContain(obstacles.Append(O("ramp")), o => o.activeSelf);
        Do("send platform OnTriggerEnter2D front");
        Assert.True(On("ramp"));
        Assert.Single(obstacles, o => o.activeSelf);
        // One second of Vertical input and one of a single tap must leave the ramp turned to 90
        // degrees, within one decimal.
        Do("axis Vertical 1", "wait 1", "axis Vertical 0", "touch 1", "wait 1", "touch 0");
        Assert.Equal(90, O("ramp").transform.rotation.eulerAngles.z, 1);
        Do("send platform OnTriggerExit2D boady");
        Assert.True(!On("ramp") && O("ramp").transform.rotation.eulerAngles.z == 0);
        // The platform moved to (10, 3) must after five seconds be at (274, 0, 0) with every
        // obstacle hidden.
        Do("move platform 10 3", "wait 5");
        Assert.DoesNotContain(obstacles, o => o.activeSelf);
        Assert.Equal(new Vector3(274, 0, 0), O("platform").transform.position);
    }

    [Fact]
    public void CrateBlast()
    {
        Ride("send tnt OnTriggerEnter2D wheel");
        Assert.Contains("interstitial shown", output.ToString());
        Assert.True(C<TnTBox>("tnt").anim.All(a => a.GetBool("blast")) && C<AudioSource>("bomb").isPlaying);
        Assert.DoesNotContain(O("bike").GetComponents<WheelJoint2D>(), w => w.enabled);
        // Three seconds after the blast the crates are gone and time is stopped.
        Do("wait 3");
        Assert.Empty(All("crate1", "crate2", "crate3"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseSavesANewBest()
    {
        Ride(Coin, "send Canvas pauseGame");
        Assert.Contains("interstitial shown", output.ToString());
        Assert.Equal("High Score 1", C<Text>("Highscore").text);
        Assert.True(On("restart") && On("exit") && On("Continue") && !On("pause") && Time.timeScale == 0);
        // Reloading reads the prefs file back, proving the best reached the disk.
        PlayerPrefs.Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void PauseWithoutANewBestShowsTheScoreAndSavesNothing()
    {
        Ride("send Canvas pauseGame");
        Assert.Equal("Score 0", C<Text>("Highscore").text);
        Assert.False(File.Exists(PlayerPrefs.file));
    }

    [Fact]
    public void Continue()
    {
        Start("platform", best: 4);
        Do("send Canvas Play", "send Canvas pauseGame", "send Canvas continueGame");
        Assert.True(!On("Continue") && C<MeshRenderer>("points").enabled && Time.timeScale == 1);
        Assert.Equal("High SCore 4", C<Text>("topscore").text);
    }

    [Fact]
    public void Restart()
    {
        // The last wait lets the scene that the restart asked for swap in.
        Ride(Coin, "send Canvas restartGame", "wait 0.02");
        Assert.True(C<TextMesh>("points").text == "0" && On("start") && Time.timeScale == 0);
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        // Console input feeds Main: exitGame must stop its loop before the show line is read, so
        // no bike status is printed.
        Console.SetIn(new StringReader("send Canvas exitGame\nshow bike\n"));
        Start("platform");
        Program.Main(new[] { "platform" });
        Assert.DoesNotContain("bike active", output.ToString());
    }

    [Fact]
    public void StartGameLoadsBuildSceneOne()
    {
        Ride(Coin, "send Canvas startGame", "wait 0.02");
        Assert.True(SceneManager.GetActiveScene().buildIndex == 1 && C<TextMesh>("points").text == "0");
    }

    [Fact]
    public void BikeEngineLoopsWithItsPitchWithinLimits()
    {
        Ride("wait 0.02");
        Assert.True(C<AudioSource>("bike") is { loop: true, isPlaying: true });
        // After one frame the engine sound loops at pitch 1.1; six seconds of riding raise it to
        // 2, moving the ground far away brings it to 0.7, and after a blast it falls to 0.
        Assert.Equal(1.1, Pitch, 3);
        Do("wait 6");
        Assert.Equal(2, Pitch);
        Assert.Equal(30.1, C<Rigidbody2D>("bike").rotation, 1);
        Do("move ground 0 10", "wait 6");
        Assert.Equal(0.7, Pitch, 3);
        Do("send tnt OnTriggerEnter2D wheel", "send Canvas continueGame", "wait 3");
        Assert.Equal(0, Pitch);
    }

    [Fact]
    public void CameraFollows()
    {
        Ride("move bike 10 0", "wait 0.02");
        Assert.Equal("(0.10, 0.13, -0.20)", O("Main Camera").transform.position.ToString());
    }

    [Fact]
    public void IntroRunsSlow()
    {
        Start("intro");
        Assert.Equal(0.1f, Time.timeScale);
    }

    [Fact]
    public void EnemyRain()
    {
        Start("intro");
        // wait 2 is 100 frames, but at the intro's 0.1 time scale only 0.2 s of game time passes,
        // in which two clones must appear.
        Do("wait 2");
        Assert.Equal(2, All("sphere(Clone)").Length);
        Assert.All(All("sphere(Clone)"), e => Assert.True(e.transform.position is { x: >= -7 and <= 6, y: 30 } && e.transform.localScale.x is >= 0.5f and <= 2));
    }

    [Fact]
    public void SphereRespawnsOnThePlatformOnly()
    {
        Start("intro");
        GameObject first = O("sphere(Clone)");
        // Hitting the box leaves the same clone; hitting the platform must replace it.
        Do("send sphere(Clone) OnCollisionEnter box");
        Assert.Same(first, O("sphere(Clone)"));
        Do("send sphere(Clone) OnCollisionEnter platform");
        Assert.NotSame(first, O("sphere(Clone)"));
    }

    [Fact]
    public void BoxMovesAndLogsContact()
    {
        Start("intro");
        // Two seconds of Horizontal input move the box to x 1, and the two contacts log on and off
        // the platform.
        Do("axis Horizontal 1", "wait 2", "send box OnCollisionEnter platform", "send box OnCollisionEnter line");
        Assert.Equal(1, O("box").transform.position.x, 3);
        Assert.Contains("on platfrom\noff platfrom", output.ToString());
    }

    [Fact]
    public void LineFollowsItsEnds()
    {
        Start("intro");
        // After one frame the line runs from the box at (3, 4) to the platform, which is at the
        // origin.
        Do("move box 3 4", "wait 0.02");
        Assert.Equal(new[] { new Vector3(3, 4, 0), new Vector3() }, C<LineRenderer>("line").positions);
    }
}

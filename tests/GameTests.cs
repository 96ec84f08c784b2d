/*
 * Drives the game's scenes through Host command lines ("load", "frames", "set", "send", "key",
 * "click") and checks the results against the stub player's state: the loaded scene, GUI.shown,
 * object positions, labels and counters. All state lives in statics, so each test's constructor
 * resets what the tests change and starts the host again, and the assembly attribute runs the
 * tests one at a time so they cannot share that state. Timing expectations count frames: at 60
 * frames a second, a count just under or just over a threshold brackets the delay being tested.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Resets the static flags and counters that earlier tests may have changed, before Host.Start.
    /// Without this, a leftover timeScale of 0 or a stale ad count would leak into the next test.
    /// </summary>
    public GameTests()
    {
        Time.timeScale = 1;
        Application.quit = GameOverGUI.gameOver = HZInterstitialAd.available = Advertisement.ready = false;
        switchCar.index = HZInterstitialAd.shown = Advertisement.shown = AppLovin.shown = 0;
        Host.Start();
    }

    static void Run(params string[] lines) { foreach (var line in lines) Host.Run(line); }
    /// <summary>
    /// Returns null once an object is destroyed, which the passenger test relies on.
    /// </summary>
    static GameObject Obj(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name);
    static string Label(string name) => Obj(name).GetComponent<UILabel>().text;
    static string Scene => Application.loadedLevelName;

    [Fact]
    public void SplashWaitsTwoSecondsThenLoadsLoading()
    {
        // 110 frames is about 1.83 s, still short of two seconds. 130 frames is about 2.17 s, just
        // past it.
        Run("frames 110");
        Assert.Equal("Splash", Scene);
        Run("frames 20");
        Assert.Equal("Loading", Scene);
    }

    [Fact]
    public void LoadingWaitsTwoSecondsEvenWhenTimeWasFrozen()
    {
        // With timeScale 0, deltaTime is 0 and Time.time stops, so an Invoke-based wait would
        // never fire. The scene must still change after about two seconds.
        Run("load MenuLoading", "set Time.timeScale 0", "frames 110");
        Assert.Equal("MenuLoading", Scene);
        Run("frames 20");
        Assert.Equal("MainMenu", Scene);
        Run("load Loading", "send GoToMenu2", "frames 1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void QuitPanelFreezesTimeAndAnswersNoAndYes()
    {
        Run("load MainMenu", "key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Do you really want to QUIT the game?", GUI.shown);
        Run("click NO", "frames 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(GUI.shown);
        Run("key Escape", "click YES");
        Assert.True(Application.quit);
    }

    [Fact]
    public void ThrottleDrivesSpeedLabelNeedleEngineAndAgentThenCoastsToZero()
    {
        Run("load Track1", "set UIScrollBar.value 0.5", "frames 600");
        Assert.Equal("60 MPH", Label("Speed Label"));
        // The precision argument rounds both values, to whole degrees here and to one decimal for
        // the pitch.
        Assert.Equal(-288, Obj("Dialer").transform.localEulerAngles.z, 0);
        Assert.Equal(1, Obj("Engine").GetComponent<AudioSource>().pitch, 1);
        Assert.Equal(NavAgentHelper.speed, Obj("Carriage").GetComponent<NavMeshAgent>().speed);
        Run("set UIScrollBar.value 0.25", "frames 120");
        Assert.Equal("30 MPH", Label("Speed Label"));
        Run("set UIScrollBar.value 0", "frames 60");
        Assert.Equal(0, NavAgentHelper.speed);
        Assert.Equal("0 MPH", Label("Speed Label"));
    }

    [Fact]
    public void EnginePitchAndVolumeDropOutsideTheSpeedRange()
    {
        Run("load Track2", "frames 1");
        var engine = Obj("Engine").GetComponent<AudioSource>();
        Assert.Equal((0.3f, 0.5f), (engine.pitch, engine.volume));
    }

    [Fact]
    public void HornPlaysOncePerFiveSeconds()
    {
        // Both honks come before any further frame, so the second falls inside the five-second
        // lockout. 301 more frames is just over five seconds.
        Run("load Track1", "frames 1", "send honkHorn", "send honkHorn");
        var horn = Obj("Horn").GetComponent<AudioSource>();
        Assert.Equal(1, horn.plays);
        Run("frames 301", "send honkHorn");
        Assert.Equal(2, horn.plays);
    }

    [Fact]
    public void SwitchTimeSwapsSkyboxAndLight()
    {
        Run("load Track1", "frames 1");
        Assert.Equal("Day", RenderSettings.skybox.name);
        Run("send switchTime", "frames 1");
        Assert.Equal("Night", RenderSettings.skybox.name);
        Assert.Equal(0.005f, Obj("Directional Light").GetComponent<Light>().intensity);
    }

    [Fact]
    public void NavAgentHelperMainMenuLoadsMainMenu()
    {
        Run("load Track1", "send MainMenu", "frames 1");
        Assert.Equal("MainMenu", Scene);
    }

    /// <summary>
    /// Lists, comma-separated, which of prefix1..prefixcount are active, giving "" when none are. A
    /// missing object throws.
    /// </summary>
    static string Active(string prefix, int count) => string.Join(",", Enumerable.Range(1, count).Select(i => prefix + i).Where(n => Obj(n).activeSelf));

    [Theory]
    [InlineData(2, "Camera4", "Camera5")]
    [InlineData(3, "Camera1", "Camera2")]
    [InlineData(4, "", "")]
    public void CameraButtonCyclesTheViewsOfTheChosenVehicle(int index, string first, string second)
    {
        // Index 4 expects no camera active before or after the press.
        Run("load Track1", $"set switchCar.index {index}", "frames 1");
        Assert.Equal(first, Active("Camera", 6));
        Run("send CameraButton", "frames 1");
        Assert.Equal(second, Active("Camera", 6));
    }

    [Fact]
    public void ButtonsCamWrapsToTheFirst()
    {
        Run("load Track1", "frames 1", "send cam");
        Assert.Equal("Cam2", Active("Cam", 3));
        Run("send cam", "send cam");
        Assert.Equal("Cam1", Active("Cam", 3));
    }

    [Fact]
    public void PassengersWalkOnlyWhileTheTrainIsStoppedAndBoardOneAfterTheOther()
    {
        Run("load Track1", "frames 60");
        Assert.Equal(-12, Obj("Passenger2").transform.position.z);
        Run("set UIScrollBar.value 0.5", "frames 60");
        float z = Obj("Passenger1").transform.position.z;
        Run("frames 60");
        Assert.Equal(z, Obj("Passenger1").transform.position.z);
        Assert.False(Obj("Passenger1").GetComponent<Animator>().GetBool("Arrived"));
        Run("set UIScrollBar.value 0", "frames 600");
        Assert.Null(Obj("Passenger2"));
        Assert.Equal("On Board: 2", Label("OnBoard Label"));
    }

    [Fact]
    public void LuggageLoadsFiveEveryThirtySeconds()
    {
        // 1790 frames is about 29.8 s, so nothing is loaded yet. 1810 frames is about 30.2 s, and
        // 3610 frames is about 60.2 s, giving 5 and then 10.
        Run("load Track2", "frames 1790");
        Assert.Equal("Luggage Loaded: 0", Label("OnBoard Label"));
        Run("frames 20");
        Assert.Equal("Luggage Loaded: 5", Label("OnBoard Label"));
        Run("frames 1800");
        Assert.Equal("Luggage Loaded: 10", Label("OnBoard Label"));
    }

    [Theory]
    [InlineData(true, false, 1, 0, 0)]
    [InlineData(false, true, 0, 1, 0)]
    [InlineData(false, false, 0, 0, 1)]
    public void LevelFailedShowsOneAdvertAndThePanel(bool heyzap, bool unityAds, int heyzapShown, int unityShown, int appLovinShown)
    {
        (HZInterstitialAd.available, Advertisement.ready) = (heyzap, unityAds);
        // The cases check that Heyzap wins when it is available, Unity Ads comes next when ready,
        // and AppLovin is the fallback, with exactly one advert counted.
        Run("load Track1", "frames 1", "set GameOverGUI.gameOver true", "frames 60");
        Assert.Equal((heyzapShown, unityShown, appLovinShown), (HZInterstitialAd.shown, Advertisement.shown, AppLovin.shown));
        Assert.False(Obj("NGUI Root").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Restart", GUI.shown);
        Run("click Main Menu");
        Assert.Equal(("MenuLoading", 0), (Scene, switchCar.leveltoload));
    }

    [Fact]
    public void RestartStartsTheTrackAgainWithoutThePanel()
    {
        Run("load Track2", "frames 1", "set GameOverGUI.gameOver true", "frames 1", "click Restart", "frames 1");
        Assert.Equal(("Track2", 1f), (Scene, Time.timeScale));
        Assert.DoesNotContain("Restart", GUI.shown);
        Assert.True(Obj("NGUI Root").activeSelf);
    }
}

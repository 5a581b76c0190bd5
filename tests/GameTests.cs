// Each test drives the game through the host's scenes and frames. PlayerPrefs and the static
// classes are shared, so every test sets the state that it reads; the tests of one class run one
// at a time.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Host.Run prints its errors instead of throwing, so a mistyped command fails only at the next
    /// assert.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Host.Run(line);
    }

    static bool Active(string name) => Host.Find(name).activeSelf;
    /// <summary>
    /// Find throws when the object is missing, and since it is called outside Host.Run that fails
    /// the test at once.
    /// </summary>
    static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    [Fact]
    public void PauseAndResumeOnFoot()
    {
        // The frame runs Start on every script before the pause is clicked.
        Run("scene GamePlay", "frame 1", "click ButtonController PauseButtonOnFoot");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseScreenOnFoot"));
        // While paused on foot the HUD objects are hidden and the jump stick's Image is turned
        // off.
        Assert.False(Active("Timer") || Active("CashDisplay") || Active("CommonControls") || Get<Image>("JumpStick").enabled);
        Run("click ButtonController ResumeButtonOnFoot");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseScreenOnFoot"));
        Assert.True(Active("Timer") && Active("CashDisplay") && Active("CommonControls"));
        Assert.True(Get<Image>("JoystickBackGround").enabled && Get<Image>("JoyStickKnob").enabled && Get<Image>("JumpStick").enabled);
    }

    [Fact]
    public void PauseAndResumeInTruck()
    {
        Run("scene GamePlay", "frame 1", "click ButtonController PauseButtonInCar");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseScreenInCar"));
        Assert.False(Active("Timer") || Active("CashDisplay") || Active("CarControls"));
        Run("click ButtonController ResumeButtonInCar");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseScreenInCar"));
        Assert.True(Active("Timer") && Active("CashDisplay") && Active("CarControls"));
    }

    [Fact]
    public void ResetCarReleasesEveryInput()
    {
        // Each set finds TruckControls through the Accelerator object and its public field; no
        // frame runs, so ResetCar alone must clear all four inputs.
        Run("scene GamePlay", "set Accelerator.brake True", "set Accelerator.throttle True",
            "set Accelerator.right True", "set Accelerator.left True", "click ButtonController ResetCar");
        TruckControls truck = Get<TruckControls>("Accelerator");
        Assert.False(truck.brake || truck.throttle || truck.right || truck.left);
    }

    [Fact]
    public void LevelWonBanksRewardOnceAndCountsUpToIt()
    {
        // Cash is set before the load, and PlayerPrefs survives Load; CashAwardedInst is hidden by
        // Load, so the show makes the first frame give it Awake and Start.
        Run("set Cash 10", "set StaticVariables.levelId 2", "scene GamePlay", "show CashAwardedInst");
        int shown = 0;
        // Across 45 frames the shown count must never drop and never pass 75, so it counts up
        // rather than jumping around.
        for (int frame = 0; frame < 45; frame++)
        {
            Run("frame 1");
            int now = int.Parse(Get<Text>("CashAwardedInst").text);
            Assert.InRange(now, shown, 75);
            shown = now;
        }
        Assert.Equal(75, shown);
        // 10 saved plus the 75 that level 2 pays gives 85; a reward added every frame would
        // overshoot it.
        Assert.Equal(85, PlayerPrefs.GetInt("Cash"));
        Run("click ButtonController CashAwardedInstOkPressed");
        Assert.False(Active("CashAwardedInst"));
        Assert.True(Active("LevelCompleteScreen"));
    }

    [Fact]
    public void LevelOutsideOneToTenPaysNothing()
    {
        // Level 11 is outside 1 to 10, so the count stays "0" and the saved 10 is untouched after
        // three frames.
        Run("set Cash 10", "set StaticVariables.levelId 11", "scene GamePlay", "show CashAwardedInst", "frame 3");
        Assert.Equal("0", Get<Text>("CashAwardedInst").text);
        Assert.Equal(10, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void SceneButtonsLoadTheirScenesRunning()
    {
        // The scene loads at the end of the click line itself; the frame is there so timeScale,
        // left at 0 by the pause, can be checked as restored.
        Run("scene GamePlay", "click ButtonController PauseButtonOnFoot", "click ButtonController NextLevelButtonPressed", "frame 1");
        Assert.Equal(("CharachterSelection", 1f), (Host.Scene, Time.timeScale));
        Run("click CharachterSelectionUI BackButtonPressed");
        Assert.Equal("MainMenu", Host.Scene);
        Run("scene GamePlay", "click ButtonController PauseButtonInCar", "click ButtonController RestartButton");
        // Load does not touch Time.timeScale, so after the restart it is still the 0 the pause
        // set, and the test expects the first frame to bring it back to 1.
        Assert.Equal(0, Time.timeScale);
        Run("frame 1");
        Assert.Equal(("GamePlay", 1f), (Host.Scene, Time.timeScale));
        Run("click ButtonController HomeButton");
        Assert.Equal("MainMenu", Host.Scene);
    }

    [Fact]
    public void CashDisplayShowsSavedCashEachFrame()
    {
        // The same display must follow a later PlayerPrefs change, so the text is rebuilt every
        // frame.
        Run("set Cash 321", "scene CharachterSelection", "frame 1");
        Assert.Equal("321", Get<Text>("CashDisplay").text);
        Run("set Cash 5", "frame 1");
        Assert.Equal("5", Get<Text>("CashDisplay").text);
    }

    [Fact]
    public void BrowseHeroesShowsLockAndStopsAtBothEnds()
    {
        // Hero 1 is locked and hero 2 owned, so the lock, price tag and unlock button appear on
        // the first Next and go on the second.
        Run("set CharPrefs1 0", "set CharPrefs2 1", "scene CharachterSelection", "frame 1");
        Assert.False(Active("Previous"));
        Run("click CharachterSelectionUI NextButtonPressed");
        Assert.Equal(1, StaticVariables.CharachterId);
        Assert.True(Active("Charachters1") && Active("Previous") && Active("Lock") && Active("PriceTag") && Active("UnlockButton"));
        Assert.False(Active("Charachters0"));
        Run("click CharachterSelectionUI NextButtonPressed");
        Assert.False(Active("Lock") || Active("PriceTag") || Active("UnlockButton"));
        // Three more Next reach hero 5, the last of six, where Next is hidden; five Previous bring
        // it back to 0, where Previous is hidden.
        Run("click CharachterSelectionUI NextButtonPressed", "click CharachterSelectionUI NextButtonPressed", "click CharachterSelectionUI NextButtonPressed");
        Assert.Equal(5, StaticVariables.CharachterId);
        Assert.False(Active("Next"));
        for (int i = 0; i < 5; i++)
            Run("click CharachterSelectionUI PreviousButtonPressed");
        Assert.Equal(0, StaticVariables.CharachterId);
        Assert.True(Active("Charachters0") && Active("Next"));
        Assert.False(Active("Previous") || Active("Charachters1"));
    }

    [Fact]
    public void CashEqualToPriceBuysTheHero()
    {
        // Cash exactly equal to the price of 500 buys hero 1, leaving 0 and CharPrefs1 at 1.
        Run("set CharPrefs1 0", $"set Cash {StaticVariables.CharacterPrice}", "scene CharachterSelection", "frame 1",
            "click CharachterSelectionUI NextButtonPressed", "click CharachterSelectionUI BuyButtonPressed");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("CharPrefs1")));
        Assert.False(Active("Lock") || Active("PriceTag") || Active("UnlockButton") || Active("NotEnoughCashInst"));
        // Buying an owned hero again must not charge, so the 900 stays.
        Run("set Cash 900", "click CharachterSelectionUI BuyButtonPressed");
        Assert.Equal(900, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void TooLittleCashShowsNoticeUntilOk()
    {
        // One short of the price leaves both cash and ownership as they were and shows the notice.
        Run("set CharPrefs1 0", $"set Cash {StaticVariables.CharacterPrice - 1}", "scene CharachterSelection", "frame 1",
            "click CharachterSelectionUI NextButtonPressed", "click CharachterSelectionUI BuyButtonPressed");
        Assert.Equal((StaticVariables.CharacterPrice - 1, 0), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("CharPrefs1")));
        Assert.True(Active("NotEnoughCashInst"));
        Assert.False(Active("PlayButton") || Active("PauseButton") || Active("UpperWatchVideoButton"));
        Run("click CharachterSelectionUI NotEnoughCashInstOkPressed");
        Assert.False(Active("NotEnoughCashInst"));
        Assert.True(Active("PlayButton") && Active("PauseButton") && Active("UpperWatchVideoButton"));
    }

    [Fact]
    public void PlayLoadsLevelsOnlyForAnOwnedHero()
    {
        // Hero 1 is locked, so Play only shows the locked notice; back on owned hero 0, Play loads
        // LevelSelection at once through Run's request check.
        Run("set CharPrefs0 1", "set CharPrefs1 0", "scene CharachterSelection", "frame 1",
            "click CharachterSelectionUI NextButtonPressed", "click CharachterSelectionUI PlayButtonPressed");
        Assert.True(Active("CharcterLockedInst"));
        Run("click CharachterSelectionUI OkButtonCharLockedInstPressed");
        Assert.False(Active("CharcterLockedInst"));
        Run("click CharachterSelectionUI PreviousButtonPressed", "click CharachterSelectionUI PlayButtonPressed");
        Assert.Equal("LevelSelection", Host.Scene);
    }

    [Fact]
    public void GamePlaySpawnsTheChosenHero()
    {
        // No frame runs, so hero 4 must be shown during the Awake calls Load sends; id 6 is past
        // the last hero, so none is shown and cntrlScript stays null.
        Run("set StaticVariables.CharachterId 4", "scene GamePlay");
        for (int i = 0; i < 6; i++)
            Assert.Equal(i == 4, Active("players" + i));
        Assert.Same(Get<HeroCtrl>("players4"), Get<TouchControlScript>("TouchControlScript").cntrlScript);
        Run("set StaticVariables.CharachterId 6", "scene GamePlay");
        for (int i = 0; i < 6; i++)
            Assert.False(Active("players" + i));
        Assert.Null(Get<TouchControlScript>("TouchControlScript").cntrlScript);
    }

    [Fact]
    public void TouchButtonsSetAndClearTheirFlags()
    {
        Run("scene GamePlay", "frame 1");
        (string down, string up, System.Func<object> flag, object held)[] buttons =
        {
            ("Attack2Down", "Attack2Up", () => StaticVariables1.doAtk1DownAnim2, true),
            ("SwordDOWNMethod", "SwordUPMethod", () => StaticVariables1.Sword, true),
            ("JUMPDOWNMethod", "JUMPUPMethod", () => StaticVariables1.JumpBool, true),
            ("CLIMBDOWNMethod", "CLIMBUPMethod", () => StaticVariables1.climbBool, true),
            ("CLIMB_SHORT_DOWNMethod", "CLIMB_SHORT_UPMethod", () => StaticVariables1.climbBoolShort, true),
            ("UpButtonDOWNMethod", "UpButtonUPMethod", () => StaticVariables1.ForwardBAckWard, 1),
            ("DownButtonDOWNMethod", "DownButtonUPMethod", () => StaticVariables1.ForwardBAckWard, -1),
            ("RightButtonDOWNMethod", "RightButtonUPMethod", () => StaticVariables.LeftRight, 1),
            ("LeftButtonDOWNMethod", "LeftButtonUPMethod", () => StaticVariables.LeftRight, -1),
        };
        foreach (var button in buttons)
        {
            Run("click TouchControlScript " + button.down);
            Assert.Equal(button.held, button.flag());
            Run("click TouchControlScript " + button.up);
            Assert.NotEqual(button.held, button.flag());
        }
    }

    [Fact]
    public void AttackHoldsForHalfASecondOfGameTime()
    {
        // 27 frames at 1/60 s make 0.45 s, short of half a second, so the attack is still held.
        Run("scene GamePlay", "frame 1", "click TouchControlScript Attack", "frame 27");
        Assert.True(StaticVariables1.doAtk1Down);
        // Paused, deltaTime is 0, so 60 frames add no game time.
        Run("click ButtonController PauseButtonOnFoot", "frame 60");
        Assert.True(StaticVariables1.doAtk1Down);
        // Six more frames bring the total to 33/60 = 0.55 s, past the half second.
        Run("click ButtonController ResumeButtonOnFoot", "frame 6");
        Assert.False(StaticVariables1.doAtk1Down);
    }

    [Fact]
    public void CameraFollowsHeroThenPullsBackOnceLevelComplete()
    {
        Run("set StaticVariables.islevelcomplete False", "set StaticVariables.CharachterId 2", "scene GamePlay", "frame 1");
        SmoothFollowCS follow = Get<SmoothFollowCS>("Camera");
        Assert.Same(Host.Find("playersPivots2").transform, follow.target);
        // Hero 2's pivot is at x 20, and the camera must match it to three places after one frame.
        Assert.Equal(20, follow.transform.position.x, 3);
        float height = follow.transform.position.y;
        Run("set StaticVariables.islevelcomplete True", "frame 60");
        Assert.True(Active("rotatingCam2"));
        Assert.Same(Host.Find("rotatingCam2").transform, follow.target);
        Assert.True(follow.transform.position.y > height);
        Assert.Equal(3.77f, follow.distance, 3);
        // Starting from 14.995, five frames must leave distance between 15 and 15.01.
        Run("set Camera.distance 14.995", "frame 5");
        Assert.InRange(follow.distance, 15f, 15.01f);
        // The level-complete flag is static and shared, so it is cleared for the tests that
        // follow.
        Run("set StaticVariables.islevelcomplete False");
    }
}

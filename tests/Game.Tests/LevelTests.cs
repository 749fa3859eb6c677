/*
 * Checks the behaviour a level's scripts show as the Host drives them frame by frame. The tests
 * cover the round start with camera glide, ready-up and countdown; player movement and walk
 * frames; finishing and scoring in the match mode; moving on to the next level or the menu; the
 * pause, mute and settings controls; the progress bars; and the result screens. Each test builds
 * its objects through the shared helpers and Buttons below, advances time with Host.Run or
 * Host.Frame, holds keys with Host.Press and fires finish lines with Host.Trigger. The Host
 * applies scene loads and destruction only at a frame's end, so assertions on them come after one
 * more frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : HostTest
{
    [Fact]
    public void RoundStartsWithTheCameraGlideThenReadyUpAndTheCountdown()
    {
        musicScript music = Scenes.Music(0.5f, 0.7f);
        music.GetComponent<AudioSource>().Play();
        Level level = new Level();
        levelControl control = level.control;

        // 0.9 s is 54 frames at 1/60 s. By then the camera still sits at its start height of 6,
        // both players are frozen, and the menu music has stopped.
        Host.Run(0.9f);
        Assert.Equal(6, control.player1Camera.transform.position.y);
        Assert.True(level.player1.freeze && level.player2.freeze);
        Assert.False(music.GetComponent<AudioSource>().isPlaying);
        // The game music is expected at a tenth of the first Music value (0.5 gives 0.05), and the
        // beeps at the second value (0.7).
        Assert.Equal(0.05f, level.gameMusic.volume, 4);
        Assert.Equal(0.7f, control.beep3.volume);
        Host.Run(0.6f);
        Assert.True(control.player2Camera.transform.position.y < 6);
        Host.Run(1.6f);
        // By 3.1 s both cameras must be exactly at 0. Exact equality holds only if movement lands
        // on the target itself, as MoveTowards here does once within a step.
        Assert.Equal(0, control.player1Camera.transform.position.y);
        Assert.Equal(0, control.player2Camera.transform.position.y);
        Assert.Equal(1590, control.topDoor.transform.position.y);
        Assert.True(control.player1ReadyUpPanel.activeSelf && control.player2ReadyUpPanel.activeSelf);

        // Press makes GetKeyDown true for one frame only, because the Host clears it at the
        // frame's end, so one Frame is enough; the key stays held afterwards.
        Host.Press("w");
        Host.Frame();
        Assert.True(control.player1ReadyPanel.activeSelf);
        Assert.False(control.player1ReadyUpPanel.activeSelf);
        Assert.False(control.three.activeSelf);
        Host.Press("up");
        Host.Frame();
        // Once both players are ready, both panels close together and the countdown starts at
        // three with its beep.
        Assert.False(control.player2ReadyUpPanel.activeSelf || control.player1ReadyPanel.activeSelf || control.player2ReadyPanel.activeSelf);
        Assert.True(control.three.activeSelf && control.beep3.isPlaying);
        // Each Run(1) is 60 frames, and the countdown is expected to step three, two, one, go, one
        // second apart.
        Host.Run(1);
        Assert.True(control.two.activeSelf && control.beep2.isPlaying);
        Assert.False(control.three.activeSelf);
        Host.Run(1);
        Assert.True(control.one.activeSelf && control.beep1.isPlaying);
        Host.Run(1);
        Assert.True(control.go.activeSelf && control.beepGo.isPlaying);
        Assert.True(level.player1.freeze);
        Host.Run(1);
        Assert.False(control.go.activeSelf);
        // The players stay frozen while go shows and are released only when it hides, a second
        // later.
        Assert.False(level.player1.freeze || level.player2.freeze);
    }

    [Fact]
    public void PlayersMoveAStepPerPhysicsTickTurnAndAnimateReversedWhenConcussedAndNotWhenFrozen()
    {
        player1Script player1 = Scenes.Player<player1Script>("Player1");
        player2Script player2 = Scenes.Player<player2Script>("Player2");
        // One frame first, so Awake and Start have run; the Host calls FixedUpdate and Update only
        // on behaviours that have started.
        Host.Frame();
        // Each row holds player 1's key and then player 2's key for the direction in the same slot
        // of ways and angles.
        string[,] keys = { { "w", "up" }, { "a", "left" }, { "s", "down" }, { "d", "right" } };
        Vector2[] ways = { Vector2.up, Vector2.left, Vector2.down, Vector2.right };
        float[] angles = { 0, 90, 180, 270 };
        for (int i = 0; i < 4; i++)
        {
            Vector3 from1 = player1.transform.position, from2 = player2.transform.position;
            Host.Press(keys[i, 0]);
            Host.Press(keys[i, 1]);
            // 12 frames of 1/60 s give ten FixedUpdate ticks of 0.02 s (five per six frames), so
            // the expected 0.4 is a step of 0.04 per tick.
            Host.Run(0.2f);
            Host.Release(keys[i, 0]);
            Host.Release(keys[i, 1]);
            Assert.Equal(from1.x + ways[i].x * 0.4f, player1.transform.position.x, 3);
            Assert.Equal(from1.y + ways[i].y * 0.4f, player1.transform.position.y, 3);
            Assert.Equal(from2.x + ways[i].x * 0.4f, player2.transform.position.x, 3);
            Assert.Equal(from2.y + ways[i].y * 0.4f, player2.transform.position.y, 3);
            Assert.Equal(angles[i], player1.transform.eulerAngles.z);
            Assert.Equal(angles[i], player2.transform.eulerAngles.z);
        }

        player1.concussion = true;
        player2.concussion = true;
        Host.Press("w");
        Host.Press("up");
        Host.Run(0.2f);
        // The four moves above cancel out and leave the players where they began, so holding up
        // while concussed is expected to take them 0.4 down and turn them to 180.
        Assert.Equal(-0.4f, player1.transform.position.y, 3);
        Assert.Equal(-0.4f, player2.transform.position.y, 3);
        Assert.Equal(180, player1.transform.eulerAngles.z);

        player1.setFreeze(true);
        player2.setFreeze(true);
        Host.Run(0.2f);
        // Frozen players keep the position they had, even though up is still held.
        Assert.Equal(-0.4f, player1.transform.position.y, 3);
        Assert.Equal(-0.4f, player2.transform.position.y, 3);
    }

    [Fact]
    public void WalkFramesStepFrontRightBackLeftWhileAKeyIsHeld()
    {
        player1Script player1 = Scenes.Player<player1Script>("Player1");
        Host.Frame();
        Host.Press("d");
        // Holding d, the first five sprite indices sampled wrap past the last of the four sprites,
        // 3, back to 0.
        Assert.Equal(new[] { 1, 2, 3, 0, 1 }, Scenes.SpriteSteps(player1.playerSprite, player1.playerSprites, 40).GetRange(0, 5));
    }

    [Fact]
    public void FinishStopsTimeShowsTheWinnersPanelAndScoresInTheMode()
    {
        Scenes.Music(1, 0.6f);
        BestOutOf5Script mode = Scenes.Make("BOO5", typeof(BestOutOf5Script)).GetComponent<BestOutOf5Script>();
        player1Script player1 = Scenes.Player<player1Script>("Player1");
        lvl_WinScript finish = MatchModeTests.Finish();
        // Player 2's panel is opened first so the test can check that player 1's finish hides it.
        finish.winScreen2.SetActive(true);
        Host.Frame();

        // Host.Trigger does nothing unless the finish object has an enabled Collider2D and both
        // objects are active. It then calls OnTriggerEnter2D on the finish's behaviours with the
        // player's collider.
        Host.Trigger(finish.gameObject, player1.gameObject);
        Assert.Equal(0, Time.timeScale);
        Assert.True(finish.winScreen1.activeSelf);
        Assert.False(finish.winScreen2.activeSelf);
        Assert.Equal(1, mode.player1Points);
        Assert.True(finish.roundWinSound.isPlaying);
        // 0.6 is the second value given to Scenes.Music above.
        Assert.Equal(0.6f, finish.roundWinSound.volume);
        Assert.True(finish.gameOver);
    }

    [Fact]
    public void PlayerTwosFinishScoresForPlayerTwoInTheModeThatIsThere()
    {
        InfiniteScript mode = Scenes.Make("INF", typeof(InfiniteScript)).GetComponent<InfiniteScript>();
        player2Script player2 = Scenes.Player<player2Script>("Player2");
        lvl_WinScript finish = MatchModeTests.Finish();
        Host.Frame();

        // Only the INF mode exists in this scene, and player 2's finish must score there and leave
        // player 1 at 0.
        Host.Trigger(finish.gameObject, player2.gameObject);
        Assert.True(finish.winScreen2.activeSelf);
        Assert.Equal(1, mode.player2Points);
        Assert.Equal(0, mode.player1Points);
    }

    [Fact]
    public void AfterTheRoundTheModesNextLevelLoadsWithTimeRunningOrTheModeDecides()
    {
        Scenes.Music();
        BestOutOf5Script mode = Scenes.Make("BOO5", typeof(BestOutOf5Script)).GetComponent<BestOutOf5Script>();
        mode.allLevels = new[] { "level1", "level2", "level3", "level4", "level5" };
        Host.Frame();
        mode.chosen();
        mode.playNextLevel();
        Level level = new Level();
        lvl_WinScript finish = MatchModeTests.Finish();
        Host.Run(1.1f);
        Host.Trigger(finish.gameObject, level.player2.gameObject);

        // The finish set timeScale to 0, and continuing must set it back to 1; otherwise scaled
        // time and coroutine waits would not advance.
        level.control.continueToNextLevel();
        Assert.Equal(1, Time.timeScale);
        Host.Run(1.25f);
        // At 1.25 s the top door has closed down to 540, and 0.1 s later the second of the
        // selected levels has replaced the scene.
        Assert.Equal(540, level.control.topDoor.transform.position.y);
        Host.Run(0.1f);
        Assert.Equal(mode.selectedLevels[1], Host.Scene);

        level = new Level();
        Host.Run(4);
        level.control.backToMenu();
        Assert.True(level.player1.freeze && level.player2.freeze);
        Host.Run(1.35f);
        // Player 2 took the only round played, and going back to the menu is expected to load
        // player 2's win screen after 1.35 s.
        Assert.Equal("player2_WinScreen", Host.Scene);
    }

    /// <summary>The level's buttons, between its two finish lines.</summary>
    static lvl_buttonHandler Buttons(Level level)
    {
        // Both finish lines come from MatchModeTests.Finish, so Host.Trigger on winPoint2 reaches
        // the level's finish script in the tests below.
        lvl_buttonHandler buttons = new GameObject("Buttons", typeof(lvl_buttonHandler)).GetComponent<lvl_buttonHandler>();
        buttons.winPoint1 = MatchModeTests.Finish().gameObject;
        buttons.winPoint2 = MatchModeTests.Finish().gameObject;
        buttons.gameControl = level.control.gameObject;
        buttons.pausedButton = new GameObject("pause", typeof(Image));
        buttons.muteButton = new GameObject("mute", typeof(Image));
        buttons.pausedGameDisplay = new GameObject("paused", typeof(Image)).GetComponent<Image>();
        buttons.pausedButtonSprite = new Sprite();
        buttons.pausedButtonDisactiveSprite = new Sprite();
        buttons.playButtonSprite = new Sprite();
        buttons.unmutedButtonSprite = new Sprite();
        buttons.mutedButtonSprite = new Sprite();
        return buttons;
    }

    [Fact]
    public void PauseMuteAndExitLeaveAMenuThatStillPlays()
    {
        Scenes.Music();
        BestOutOf5Script match = Scenes.Make("BOO5", typeof(BestOutOf5Script)).GetComponent<BestOutOf5Script>();
        match.allLevels = new[] { "level1" };
        match.chosen();
        Level level = new Level();
        lvl_buttonHandler buttons = Buttons(level);
        Host.Frame();
        Image pause = buttons.pausedButton.GetComponent<Image>();
        Image mute = buttons.muteButton.GetComponent<Image>();
        Assert.Same(buttons.unmutedButtonSprite, mute.sprite);

        // Each pauseGame call toggles: the first stops time and shows the play sprite, and the
        // second restores both.
        buttons.pauseGame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(buttons.pausedGameDisplay.enabled && level.control.gamePaused);
        Assert.Same(buttons.playButtonSprite, pause.sprite);
        buttons.pauseGame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(buttons.pausedGameDisplay.enabled || level.control.gamePaused);
        Assert.Same(buttons.pausedButtonSprite, pause.sprite);

        // muteGame toggles AudioListener.volume between 0 and 1 and swaps the button sprite to
        // match.
        buttons.muteGame();
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(buttons.mutedButtonSprite, mute.sprite);
        buttons.muteGame();
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(buttons.unmutedButtonSprite, mute.sprite);

        buttons.pauseGame();
        buttons.exitToMenu();
        // exitToMenu loads Menu_2 without delay, so a single frame applies it.
        Host.Frame();
        Assert.Equal("Menu_2", Host.Scene);
        // This uses the bool conversion, which is false once an object is destroyed: the match
        // object survived the load, and after the menu's first frame it is gone.
        Assert.True(match);
        menuScript2 menu = MenuTests.Menu2();
        Host.Frame();
        Assert.False(match);
        menu.play();
        // Host.Run counts unscaled frames, but Time and coroutine waits advance by scaled time.
        // Reaching gameModeScene therefore shows that leaving while paused left time running.
        Host.Run(1.35f);
        Assert.Equal("gameModeScene", Host.Scene);
    }

    [Fact]
    public void PauseDoesNothingAfterTheFinishAndALevelStartsMutedWhenItWas()
    {
        AudioListener.volume = 0;
        Level level = new Level();
        lvl_buttonHandler buttons = Buttons(level);
        Host.Frame();
        // A level built while the listener is at 0 starts in the muted state and shows the muted
        // sprite.
        Assert.True(buttons.gameMuted);
        Assert.Same(buttons.mutedButtonSprite, buttons.muteButton.GetComponent<Image>().sprite);
        buttons.muteGame();
        Assert.Equal(1, AudioListener.volume);

        Host.Trigger(buttons.winPoint2, level.player2.gameObject);
        buttons.pauseGame();
        // After the finish, pauseGame changes nothing, and a frame later time stays stopped and
        // the pause button shows its inactive sprite.
        Assert.False(buttons.gamePaused || buttons.pausedGameDisplay.enabled);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.Same(buttons.pausedButtonDisactiveSprite, buttons.pausedButton.GetComponent<Image>().sprite);
    }

    [Fact]
    public void SettingsPanelSetsTheVolumesWhileOpen()
    {
        musicScript music = Scenes.Music(0.5f, 0.5f);
        // These five sounds are expected to follow the effects value: 0.5 at start, 0.3 after the
        // slider moves.
        AudioSource[] tagged =
        {
            Scenes.Make("topDoor", typeof(AudioSource)).GetComponent<AudioSource>(),
            Scenes.Make("bottomDoor", typeof(AudioSource)).GetComponent<AudioSource>(),
            Scenes.Make("rightDoor", typeof(AudioSource)).GetComponent<AudioSource>(),
            Scenes.Make("leftDoor", typeof(AudioSource)).GetComponent<AudioSource>(),
            Scenes.Make("item", typeof(AudioSource)).GetComponent<AudioSource>(),
        };
        Level level = new Level();
        levelControl control = level.control;
        Host.Frame();
        Assert.Equal(0.5f, control.musicSlider.value);
        Assert.All(tagged, sound => Assert.Equal(0.5f, sound.volume));

        control.openSettingsPanel();
        Assert.True(control.settingsPanel.activeSelf);
        control.musicSlider.value = 0.8f;
        control.sfxSlider.value = 0.3f;
        // The sliders are read in a frame while the panel is open; 0.8 for music gives the game
        // music 0.08, a tenth of it.
        Host.Frame();
        Assert.Equal(0.8f, music.musicVolume);
        Assert.Equal(0.3f, music.sfxVolume);
        Assert.Equal(0.08f, level.gameMusic.volume, 4);
        Assert.Equal(0.3f, control.doorSound.volume);
        Assert.Equal(0.3f, control.beepGo.volume);
        Assert.All(tagged, sound => Assert.Equal(0.3f, sound.volume));
        AudioSource preview = control.GetComponent<AudioSource>();
        Assert.True(preview.isPlaying);
        // The preview sound started by changing the sliders has stopped by 2.05 s.
        Host.Run(2.05f);
        Assert.False(preview.isPlaying);

        control.closeSettingsPanel();
        Assert.False(control.settingsPanel.activeSelf);
        control.musicSlider.value = 0.1f;
        Host.Frame();
        // With the panel closed, moving the slider leaves the stored music volume at 0.8.
        Assert.Equal(0.8f, music.musicVolume);
    }

    [Fact]
    public void ProgressBarsShowTheShareClimbed()
    {
        lvl_ProgressBar bars = new GameObject("Bars", typeof(lvl_ProgressBar)).GetComponent<lvl_ProgressBar>();
        bars.player1 = new GameObject("player1");
        bars.player2 = new GameObject("player2");
        bars.winPoint1 = new GameObject("win1");
        bars.winPoint2 = new GameObject("win2");
        bars.player1Bar = new GameObject("bar1");
        bars.player2Bar = new GameObject("bar2");
        bars.player2.transform.position = new Vector3(0, -2, 0);
        bars.winPoint1.transform.position = new Vector3(0, 10, 0);
        bars.winPoint2.transform.position = new Vector3(0, 8, 0);
        bars.player1BarHight = bars.player2BarHight = 200;
        bars.player1BarWidth = bars.player2BarWidth = 30;
        // The first frame must see the start heights: player 1 at 0 with its goal at 10, and
        // player 2 at -2 with its goal at 8.
        Host.Frame();

        bars.player1.transform.position = new Vector3(0, 2.5f, 0);
        bars.player2.transform.position = new Vector3(0, 3, 0);
        Host.Frame();
        // Player 1 has climbed 2.5 of 10, a quarter of the 200 height, so 50; player 2 has climbed
        // 5 of 10, from -2 to 3, so 100. The width stays 30.
        Assert.Equal(new Vector2(30, 50), bars.player1Bar.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new Vector2(30, 100), bars.player2Bar.GetComponent<RectTransform>().sizeDelta);
    }

    [Theory]
    [InlineData(typeof(winScreenScript), 660, 1260)]
    [InlineData(typeof(drawScreenScript), 460, 1460)]
    public void ResultScreenOpensSpreadsRibbonsDropsFlagsThenFireworksAndGoesBack(System.Type script, float leftRibbonX, float rightRibbonX)
    {
        Scenes.Music(0.5f, 0.7f);
        AudioSource gameMusic = Scenes.Make("gameMusic", typeof(AudioSource)).GetComponent<AudioSource>();
        // dynamic lets one body set the same fields by name on either script type.
        dynamic screen = new GameObject("Screen", script).GetComponent<MonoBehaviour>();
        screen.topDoor = Scenes.Door();
        screen.bottomDoor = Scenes.Door();
        screen.leftFlag = new GameObject("leftFlag");
        screen.rightFlag = new GameObject("rightFlag");
        screen.leftRibbon = new GameObject("leftRibbon");
        screen.rightRibbon = new GameObject("rightRibbon");
        screen.leftFlag.transform.position = new Vector3(227, 1273, 0);
        screen.rightFlag.transform.position = new Vector3(1693, 1273, 0);
        screen.leftRibbon.transform.position = new Vector3(920, 540, 0);
        screen.rightRibbon.transform.position = new Vector3(1000, 540, 0);
        screen.doorSound = Scenes.Sound();
        screen.fireWorks = Scenes.Sound();
        AudioListener.volume = 0;

        Host.Run(0.4f);
        // The listener is muted before the screen runs, and the screen is expected to turn it back
        // up to 1 within 0.4 s.
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0.05f, gameMusic.volume, 4);
        Assert.Equal(0.7f, screen.fireWorks.volume);
        Assert.Equal(920f, screen.leftRibbon.transform.position.x);
        Host.Run(1);
        Assert.Equal(new Vector3(960, 1590, 0), screen.topDoor.transform.position);
        // By 1.4 s the ribbons have spread 260 each way on the win screen and 460 on the draw
        // screen. The flags have dropped 500 and moved 300 inward, from 227 to 527 and from 1693
        // to 1393.
        Assert.Equal(new Vector3(leftRibbonX, 540, 0), screen.leftRibbon.transform.position);
        Assert.Equal(new Vector3(rightRibbonX, 540, 0), screen.rightRibbon.transform.position);
        Assert.Equal(new Vector3(527, 773, 0), screen.leftFlag.transform.position);
        Assert.Equal(new Vector3(1393, 773, 0), screen.rightFlag.transform.position);
        Assert.False(screen.fireWorks.isPlaying);
        Host.Run(0.2f);
        Assert.True(screen.fireWorks.isPlaying);

        Time.timeScale = 0;
        screen.backToMenu();
        Host.Run(1.35f);
        Assert.Equal("Menu_2", Host.Scene);
        // backToMenu must set timeScale back to 1; the test stopped time just before calling it.
        Assert.Equal(1, Time.timeScale);
    }
}

/*
 * Drives the tutorial scene end to end through Tutorial, which builds what gamecontrol and
 * jimmyScript are given and makes a checkpoint each time Reach is called. Smaller tests cover the
 * finish and its buttons, pausing, muting and exiting, the settings panel, Jimmy looking around,
 * the progress bar and the camera's locks. Each test advances with Host.Frame, Host.Run, Until or
 * Space and reads the scripts' public fields back. Every test that builds a Tutorial creates the
 * music object with Scenes.Music first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The tutorial scene: what gamecontrol and Jimmy are given.</summary>
public class Tutorial
{
    public gamecontrol control;
    public jimmyScript jimmy;
    public player1Script player1;
    public player2Script player2;
    /// <summary>
    /// These are the renderers of control.speechBubbles, all disabled at first, kept so the tests
    /// can see which bubble is showing.
    /// </summary>
    public SpriteRenderer[] bubbles = new SpriteRenderer[10];
    public AudioSource gameMusic;

    public Tutorial()
    {
        gameMusic = Scenes.Make("gameMusic", typeof(AudioSource)).GetComponent<AudioSource>();
        player1 = Scenes.Player<player1Script>("Player1");
        player2 = Scenes.Player<player2Script>("Player2");
        // Jimmy has four AudioSources. The main test expects the fourth (index 3) to be playing
        // once he arrives.
        jimmy = new GameObject("Jimmy", typeof(SpriteRenderer), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(jimmyScript)).GetComponent<jimmyScript>();
        jimmy.jimmy = jimmy.gameObject;
        jimmy.jimmyLeft = new Sprite();
        jimmy.jimmyRight = new Sprite();
        jimmy.jimmyCentre = new Sprite();
        // Jimmy starts at y -18.9, and the main test expects him at -16 by 6.6 s.
        jimmy.transform.position = new Vector3(0, -18.9f, 0);
        control = new GameObject("GameControl", typeof(AudioSource), typeof(gamecontrol)).GetComponent<gamecontrol>();
        control.camera = new GameObject("Camera");
        control.player1 = player1.gameObject;
        control.player2 = player2.gameObject;
        control.jimmy = jimmy.gameObject;
        control.control1 = new GameObject("control1");
        control.control2 = new GameObject("control2");
        control.blocker1 = new GameObject("blocker1", typeof(BoxCollider2D));
        control.blocker2 = new GameObject("blocker2", typeof(BoxCollider2D));
        control.blocker3 = new GameObject("blocker3", typeof(BoxCollider2D));
        control.blocker4 = new GameObject("blocker4", typeof(BoxCollider2D));
        control.three = Scenes.Hidden();
        control.two = Scenes.Hidden();
        control.one = Scenes.Hidden();
        control.go = Scenes.Hidden();
        control.topDoor = Scenes.Door();
        control.bottomDoor = Scenes.Door();
        control.settingsPanel = Scenes.Hidden();
        // There are ten bubbles, matching the ten the main test steps through.
        control.speechBubbles = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            control.speechBubbles[i] = new GameObject("bubble" + i, typeof(SpriteRenderer));
            bubbles[i] = control.speechBubbles[i].GetComponent<SpriteRenderer>();
            bubbles[i].enabled = false;
        }
        control.musicSlider = new GameObject("musicSlider", typeof(Slider)).GetComponent<Slider>();
        control.sfxSlider = new GameObject("sfxSlider", typeof(Slider)).GetComponent<Slider>();
        control.doorSound = Scenes.Sound();
        control.beep3 = Scenes.Sound();
        control.beep2 = Scenes.Sound();
        control.beep1 = Scenes.Sound();
        control.beepGo = Scenes.Sound();
    }

    /// <summary>A player reaches the checkpoint put before them.</summary>
    public void Reach(Component player)
    {
        // Each call makes a fresh checkpoint, and Host.Trigger fires it with the player as the
        // other object.
        checkpoint point = new GameObject("checkpoint", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(checkpoint)).GetComponent<checkpoint>();
        point.gamecontrol = control.gameObject;
        point.player1 = player1.gameObject;
        point.player2 = player2.gameObject;
        Host.Trigger(point.gameObject, player.gameObject);
    }
}

public class TutorialTests : HostTest
{
    /// <summary>Frames until the condition holds, at most ten seconds.</summary>
    static bool Until(Func<bool> condition)
    {
        for (int frame = 0; frame < 600 && !condition(); frame++) Host.Frame();
        // The condition is read again after the loop, so the result is false only when 600 frames
        // pass without it holding.
        return condition();
    }

    static void Space()
    {
        // The press and the release fall in separate frames, so the key is seen down and then up.
        Host.Press("space");
        Host.Frame();
        Host.Release("space");
        Host.Frame();
    }

    [Fact]
    public void TutorialGoesBubbleByBubbleWithCheckpointsBetweenToTheCountdownAndTheRace()
    {
        Scenes.Music(0.5f, 0.5f);
        Tutorial tutorial = new Tutorial();
        waiting waiting = new GameObject("waiting", typeof(waiting)).GetComponent<waiting>();
        waiting.gameControl = tutorial.control.gameObject;
        waiting.waitingBubble1 = new GameObject("wait1", typeof(SpriteRenderer));
        waiting.waitingBubble2 = new GameObject("wait2", typeof(SpriteRenderer));
        gamecontrol control = tutorial.control;

        Host.Run(5.1f);
        // At 5.1 s the camera is at y -11.77 and no bubble shows yet.
        Assert.Equal(-11.77f, control.camera.transform.position.y);
        Assert.False(tutorial.bubbles[0].enabled);
        Host.Run(1.5f);
        Assert.Equal(-16, tutorial.jimmy.transform.position.y);
        Assert.True(tutorial.jimmy.GetComponents<AudioSource>()[3].isPlaying);

        for (int bubble = 0; bubble < 10; bubble++)
        {
            // The lambda reads bubble while Until runs, before the loop variable moves on.
            Assert.True(Until(() => tutorial.bubbles[bubble].enabled), "bubble " + bubble);
            Assert.True(tutorial.player1.freeze && tutorial.player2.freeze);
            Space();
            // Bubbles 0 and 9 have no checkpoint after them; after bubble 9 the countdown starts.
            if (bubble == 0 || bubble == 9) continue;
            Assert.False(tutorial.bubbles[bubble].enabled);
            Assert.False(tutorial.player1.freeze || tutorial.player2.freeze);
            Host.Run(0.5f);
            // Half a second later, the next bubble is still held back until both players reach the
            // checkpoint.
            Assert.False(tutorial.bubbles[bubble + 1].enabled);
            tutorial.Reach(tutorial.player2);
            Host.Frame();
            // Player2, arriving first, is frozen and shown waiting bubble 2 until player1 arrives.
            Assert.True(tutorial.player2.freeze);
            Assert.True(waiting.waitingBubble2.GetComponent<SpriteRenderer>().enabled);
            tutorial.Reach(tutorial.player1);
        }

        Host.Frame();
        Assert.True(control.three.activeSelf && control.beep3.isPlaying);
        Assert.True(Until(() => control.two.activeSelf));
        // Space during the countdown does not free the players; they stay frozen through "go".
        Space();
        Assert.True(Until(() => control.go.activeSelf));
        Assert.True(tutorial.player1.freeze && tutorial.player2.freeze);
        // The test waits for phase 31. On the next frame the players are free and "go" is hidden.
        Assert.True(Until(() => control.phase == 31));
        Host.Frame();
        Assert.False(tutorial.player1.freeze || tutorial.player2.freeze);
        Assert.False(control.go.activeSelf);
    }

    [Fact]
    public void JimmyLooksAroundUntilHeIsTalking()
    {
        jimmyScript jimmy = new GameObject("Jimmy", typeof(SpriteRenderer), typeof(jimmyScript)).GetComponent<jimmyScript>();
        jimmy.jimmy = jimmy.gameObject;
        jimmy.jimmyLeft = new Sprite();
        jimmy.jimmyRight = new Sprite();
        jimmy.jimmyCentre = new Sprite();
        SpriteRenderer look = jimmy.GetComponent<SpriteRenderer>();
        Host.Frame();

        jimmy.jimmyResume("right");
        Host.Frame();
        Assert.Same(jimmy.jimmyRight, look.sprite);
        Host.Run(4.9f);
        Assert.Same(jimmy.jimmyRight, look.sprite);
        Host.Run(2.2f);
        // The right look holds past 4.9 s and gives way to the centre look by 7.1 s.
        Assert.Same(jimmy.jimmyCentre, look.sprite);
        Host.Run(7.1f);
        // Another 7.1 s later Jimmy has moved off the centre look.
        Assert.NotSame(jimmy.jimmyCentre, look.sprite);

        jimmy.talkLeft();
        Host.Run(15);
        // While Jimmy is talking, the left look holds for the full 15 s.
        Assert.Same(jimmy.jimmyLeft, look.sprite);

        jimmy.jimmyResume("right");
        Host.Run(4.5f);
        jimmy.talkLeft();
        // Resuming restarts the cycle. Left still shows 4.9 s later, 9.4 s after the earlier
        // resume.
        jimmy.jimmyResume("left");
        Host.Run(4.9f);
        Assert.Same(jimmy.jimmyLeft, look.sprite);
    }

    [Fact]
    public void TutorialFinishStopsTimeAndItsButtonsLoadTheirScenes()
    {
        string[] scenes = { "tutorial", "gameModeScene", "Menu_2" };
        foreach (string scene in scenes)
        {
            // Each pass builds a new Tutorial, so the engine is cleared first.
            Host.Clear();
            Scenes.Music();
            Tutorial tutorial = new Tutorial();
            winScript finish = new GameObject("finish", typeof(BoxCollider2D), typeof(winScript)).GetComponent<winScript>();
            finish.panel1 = Scenes.Hidden();
            finish.panel2 = Scenes.Hidden();
            finish.playAgainButton = Scenes.Hidden();
            finish.backButton = Scenes.Hidden();
            Host.Frame();

            // Player2 finishing shows panel2 and not panel1.
            Host.Trigger(finish.gameObject, tutorial.player2.gameObject);
            Assert.Equal(0, Time.timeScale);
            Assert.True(finish.gameOver && finish.panel2.activeSelf && finish.playAgainButton.activeSelf && finish.backButton.activeSelf);
            Assert.False(finish.panel1.activeSelf);

            if (scene == "tutorial") tutorial.control.resetTutorial();
            else if (scene == "gameModeScene") tutorial.control.backToGamemode();
            else tutorial.control.backToMainMenu();
            // The button restores timeScale at once, and the scene load follows 1.35 s later.
            Assert.Equal(1, Time.timeScale);
            Host.Run(1.35f);
            Assert.Equal(scene, Host.Scene);
        }
    }

    [Fact]
    public void TutorialPauseMuteAndExitLeaveAMenuThatStillPlays()
    {
        Scenes.Music();
        Tutorial tutorial = new Tutorial();
        buttonHandler buttons = new GameObject("Buttons", typeof(buttonHandler)).GetComponent<buttonHandler>();
        buttons.winPoint1 = new GameObject("finish1", typeof(winScript));
        buttons.winPoint2 = new GameObject("finish2", typeof(winScript));
        buttons.gameControl = tutorial.control.gameObject;
        buttons.pausedButton = new GameObject("pause", typeof(Image));
        buttons.muteButton = new GameObject("mute", typeof(Image));
        buttons.pausedGameDisplay = new GameObject("paused", typeof(Image)).GetComponent<Image>();
        buttons.playButtonSprite = new Sprite();
        buttons.mutedButtonSprite = new Sprite();
        // 6.7 s is past Jimmy's arrival at 6.6 s, so bubble 0 is showing.
        Host.Run(6.7f);
        Assert.True(tutorial.bubbles[0].enabled);

        buttons.pauseGame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(buttons.pausedGameDisplay.enabled && tutorial.control.gamePaused);
        Assert.Same(buttons.playButtonSprite, buttons.pausedButton.GetComponent<Image>().sprite);
        Space();
        // While paused, Space does not advance the tutorial; phase stays 0.
        Assert.Equal(0, tutorial.control.phase);
        buttons.muteGame();
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(buttons.mutedButtonSprite, buttons.muteButton.GetComponent<Image>().sprite);

        buttons.exitToMenu();
        Host.Frame();
        // Exiting loads Menu_2 after one frame, with no 1.35 s wait.
        Assert.Equal("Menu_2", Host.Scene);
        // The menu is built by hand after the load. Its play button then takes 1.35 s, as the
        // tutorial's buttons do.
        menuScript2 menu = MenuTests.Menu2();
        Host.Frame();
        menu.play();
        Host.Run(1.35f);
        Assert.Equal("gameModeScene", Host.Scene);
    }

    [Fact]
    public void TutorialSettingsPanelSetsTheVolumesJimmysVoicesIncluded()
    {
        musicScript music = Scenes.Music(0.5f, 0.5f);
        AudioSource item = Scenes.Make("item", typeof(AudioSource)).GetComponent<AudioSource>();
        Tutorial tutorial = new Tutorial();
        Host.Frame();
        Assert.Equal(0.5f, tutorial.control.sfxSlider.value);
        // On the first frame, the sfx slider takes the saved 0.5 and the sound tagged "item" is
        // set to 0.5.
        Assert.Equal(0.5f, item.volume);

        tutorial.control.openSettingsPanel();
        Assert.True(tutorial.control.settingsPanel.activeSelf);
        tutorial.control.musicSlider.value = 0.8f;
        tutorial.control.sfxSlider.value = 0.3f;
        Host.Frame();
        Assert.Equal(0.8f, music.musicVolume);
        // The game music is expected at 0.08 for a music volume of 0.8, that is 0.8 × 0.1.
        Assert.Equal(0.08f, tutorial.gameMusic.volume, 4);
        Assert.All(tutorial.jimmy.GetComponents<AudioSource>(), voice => Assert.Equal(0.3f, voice.volume));
        Assert.Equal(0.3f, tutorial.control.beep1.volume);
        Assert.Equal(0.3f, item.volume);
        AudioSource preview = tutorial.control.GetComponent<AudioSource>();
        // The controller's own AudioSource plays after the sfx change and stops within 2.05 s.
        Assert.True(preview.isPlaying);
        Host.Run(2.05f);
        Assert.False(preview.isPlaying);

        tutorial.control.closeSettingsPanel();
        tutorial.control.musicSlider.value = 0.2f;
        Host.Frame();
        // After the panel is closed, slider moves no longer change the saved music volume.
        Assert.Equal(0.8f, music.musicVolume);
    }

    [Fact]
    public void ProgressBarScalesWithTheShareClimbed()
    {
        progressBar bars = new GameObject("Bars", typeof(progressBar)).GetComponent<progressBar>();
        bars.player1 = new GameObject("player1");
        bars.player2 = new GameObject("player2");
        bars.winPoint1 = new GameObject("win1");
        bars.winPoint2 = new GameObject("win2");
        bars.player1Bar = new GameObject("bar1");
        bars.player2Bar = new GameObject("bar2");
        bars.winPoint1.transform.position = new Vector3(0, 10, 0);
        bars.winPoint2.transform.position = new Vector3(0, 20, 0);
        bars.player1BarScaleX = bars.player2BarScaleX = 1;
        bars.player1BarScaleY = bars.player2BarScaleY = 2;
        Host.Frame();

        bars.player1.transform.position = new Vector3(0, 4, 0);
        bars.player2.transform.position = new Vector3(0, 5, 0);
        Host.Frame();
        // The bar's y is player y over the win point's y, times 2: 4 / 10 × 2 = 0.8 and 5 / 20 × 2
        // = 0.5. X stays 1 and z is 0.
        Assert.Equal(new Vector3(1, 0.8f, 0), bars.player1Bar.transform.localScale);
        Assert.Equal(new Vector3(1, 0.5f, 0), bars.player2Bar.transform.localScale);
    }

    [Fact]
    public void CameraFollowsThePlayerOnlyWithinItsLocks()
    {
        cameraScript camera = new GameObject("Camera", typeof(cameraScript)).GetComponent<cameraScript>();
        camera.player = new GameObject("player");
        camera.startLock = 0;
        camera.endLock = 10;
        camera.transform.position = new Vector3(3, 0, -10);

        camera.player.transform.position = new Vector3(1, 4, 0);
        Host.Frame();
        // The camera keeps its x of 3 and z of -10 and takes the player's y of 4.
        Assert.Equal(new Vector3(3, 4, -10), camera.transform.position);
        camera.player.transform.position = new Vector3(1, 12, 0);
        Host.Frame();
        // At 12, past endLock 10, the camera keeps its last y of 4 rather than moving to 10. Below
        // startLock 0 it also keeps 4.
        Assert.Equal(4, camera.transform.position.y);
        camera.player.transform.position = new Vector3(1, -1, 0);
        Host.Frame();
        Assert.Equal(4, camera.transform.position.y);
    }
}

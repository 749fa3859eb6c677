/*
 * Checks the menu screens: the two main menus, the walking-characters animation, the settings
 * screen and the game-mode screen. Each test builds the screen's object with its two doors and a
 * door sound and runs the host for a while. It then checks door positions, audio state, which
 * scene loaded and which objects survived. Closed doors meet at (960, 540), and open doors sit
 * 1050 above and below that point. After play, the next scene has not loaded at 1.25 s but has
 * loaded by 1.35 s, and the other button tests wait 1.35 s as well.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>The Menu_2 scene's menu, its doors closed.</summary>
    public static menuScript2 Menu2()
    {
        // The menu's own AudioSource serves as its door sound, so the volume and playing checks
        // read that component.
        menuScript2 menu = new GameObject("Menu", typeof(AudioSource), typeof(menuScript2)).GetComponent<menuScript2>();
        menu.topDoor = Scenes.Door();
        menu.bottomDoor = Scenes.Door();
        menu.doorSound = menu.GetComponent<AudioSource>();
        return menu;
    }

    [Fact]
    public void Menu2OpensItsDoorsPlaysTheMusicAndLoadsGameModeOnceTheDoorsHaveClosed()
    {
        // Music is made with values 0.5 and 0.8. The track plays at a tenth of the first, 0.05,
        // and the door sound takes the second, 0.8.
        musicScript music = Scenes.Music(0.5f, 0.8f);
        // A best-of-5 object left from an earlier match. The menu destroys it, which the false
        // bool check further down shows.
        GameObject session = Scenes.Make("BOO5");
        // Muted here so the check below shows that the menu sets the listener volume back to 1.
        AudioListener.volume = 0;
        menuScript2 menu = Menu2();

        Host.Run(1.5f);
        // After 1.5 s the doors have opened by themselves, to 1050 above and below y 540.
        Assert.Equal(new Vector3(960, 1590, 0), menu.topDoor.transform.position);
        Assert.Equal(new Vector3(960, -510, 0), menu.bottomDoor.transform.position);
        Assert.Equal(1, AudioListener.volume);
        AudioSource track = music.GetComponent<AudioSource>();
        Assert.True(track.isPlaying);
        Assert.Equal(0.05f, track.volume, 4);
        Assert.Equal(0.8f, menu.doorSound.volume);
        Assert.True(menu.doorSound.isPlaying);
        Assert.False(session);

        menu.play();
        // Nothing has loaded at 1.25 s, and gameModeScene has loaded by 1.35 s. The music object
        // survives the scene change.
        Host.Run(1.25f);
        Assert.Null(Host.Scene);
        Host.Run(0.1f);
        Assert.Equal("gameModeScene", Host.Scene);
        Assert.True(music);
    }

    [Fact]
    public void Menu2SettingsLoadsSettingsAndQuitAsksToQuit()
    {
        Scenes.Music();
        menuScript2 menu = Menu2();
        Host.Frame();

        // Quitting is checked through Host.QuitAsked, and the same menu still answers settings
        // afterwards.
        menu.quit();
        Assert.True(Host.QuitAsked);
        menu.settings();
        Host.Run(1.35f);
        Assert.Equal("settings", Host.Scene);
    }

    /// <summary>The older Menu scene's menu.</summary>
    public static menuScript Menu()
    {
        menuScript menu = new GameObject("Menu", typeof(AudioSource), typeof(menuScript)).GetComponent<menuScript>();
        menu.topDoor = Scenes.Door();
        menu.bottomDoor = Scenes.Door();
        menu.doorSound = menu.GetComponent<AudioSource>();
        return menu;
    }

    [Fact]
    public void MenuKeepsItsDoorsStillUntilAButtonClosesThemAndLoadsTheScene()
    {
        Scenes.Music();
        // Unlike Menu_2, this menu does not open its doors on start. They are placed open by hand
        // and are still there after a second.
        menuScript menu = Menu();
        menu.topDoor.transform.position = new Vector3(960, 1590, 0);
        menu.bottomDoor.transform.position = new Vector3(960, -510, 0);

        Host.Run(1);
        Assert.Equal(new Vector3(960, 1590, 0), menu.topDoor.transform.position);
        // play closes both doors to (960, 540) by 1.25 s, and the scene loads only after that.
        menu.play();
        Host.Run(1.25f);
        Assert.Equal(new Vector3(960, 540, 0), menu.topDoor.transform.position);
        Assert.Equal(new Vector3(960, 540, 0), menu.bottomDoor.transform.position);
        Assert.Null(Host.Scene);
        Host.Run(0.1f);
        Assert.Equal("gameModeScene", Host.Scene);

        menu.quit();
        Assert.True(Host.QuitAsked);
        menu = Menu();
        Host.Frame();
        menu.settings();
        Host.Run(1.35f);
        Assert.Equal("settings", Host.Scene);
    }

    [Fact]
    public void MenuAnimationWalksOneCharacterAtATimeAndCyclesTheirSprites()
    {
        menuAnimation animation = new GameObject("MenuAnimation", typeof(menuAnimation)).GetComponent<menuAnimation>();
        animation.player1Sprites = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        animation.player2Sprites = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        animation.player1 = new GameObject("player1", typeof(SpriteRenderer));
        animation.player2 = new GameObject("player2", typeof(SpriteRenderer));
        SpriteRenderer sprite1 = animation.player1.GetComponent<SpriteRenderer>();
        sprite1.sprite = animation.player1Sprites[0];
        animation.player2.GetComponent<SpriteRenderer>().sprite = animation.player2Sprites[0];
        Vector3 start1 = new Vector3(-9.23f, 0.319f, 0f);
        Vector3 start2 = new Vector3(-6.69f, -5.28f, 0f);

        // The first four values from SpriteSteps being 1, 2, 3, 0 shows that player 1's sprite
        // steps through the array in order and wraps back to index 0.
        Assert.Equal(new[] { 1, 2, 3, 0 }, Scenes.SpriteSteps(sprite1, animation.player1Sprites, 30).Take(4));
        // While player 1 walks, turned to 270 degrees, player 2 waits at its start.
        Assert.Equal(270, animation.player1.transform.eulerAngles.z);
        Assert.True(animation.player1.transform.position.x > start1.x);
        Assert.Equal(start2, animation.player2.transform.position);

        // Scans up to 3600 frames for the hand-over. When player 2 first moves, player 1 must be
        // back at its start, and when player 1 moves again, player 2 must be back at its own.
        // Reaching the cap fails the test.
        bool player2Walked = false;
        for (int frame = 0; frame < 60 * 60; frame++)
        {
            Host.Frame();
            if (!player2Walked && !animation.player2.transform.position.Equals(start2))
            {
                player2Walked = true;
                Assert.Equal(start1, animation.player1.transform.position);
            }
            if (player2Walked && !animation.player1.transform.position.Equals(start1))
            {
                Assert.Equal(start2, animation.player2.transform.position);
                return;
            }
        }
        Assert.Fail("the turn never came back to player 1");
    }

    [Fact]
    public void SettingsScreenStoresTheSlidersAndPlaysOnePreviewThenGoesBack()
    {
        musicScript music = Scenes.Music(0.5f, 0.6f);
        settingsControlScript settings = new GameObject("Settings", typeof(AudioSource), typeof(settingsControlScript)).GetComponent<settingsControlScript>();
        settings.topDoor = Scenes.Door();
        settings.bottomDoor = Scenes.Door();
        settings.doorSound = Scenes.Sound();
        settings.musicSlider = new GameObject("music", typeof(Slider)).GetComponent<Slider>();
        settings.sfxSlider = new GameObject("sfx", typeof(Slider)).GetComponent<Slider>();
        AudioSource preview = settings.GetComponent<AudioSource>();

        // After 1.1 s the sliders show the stored 0.5 and 0.6, the top door is open and no preview
        // has played yet.
        Host.Run(1.1f);
        Assert.Equal(0.5f, settings.musicSlider.value);
        Assert.Equal(0.6f, settings.sfxSlider.value);
        Assert.Equal(new Vector3(960, 1590, 0), settings.topDoor.transform.position);
        Assert.False(preview.isPlaying);

        // Moving the sliders takes effect within one frame. Music 0.9 gives a track volume of
        // 0.09, effects 0.3 sets the door sound to 0.3, and a single preview starts that has
        // stopped 2.05 s later.
        settings.musicSlider.value = 0.9f;
        settings.sfxSlider.value = 0.3f;
        Host.Frame();
        Assert.Equal(0.9f, music.musicVolume);
        Assert.Equal(0.09f, music.GetComponent<AudioSource>().volume, 4);
        Assert.Equal(0.3f, music.sfxVolume);
        Assert.Equal(0.3f, settings.doorSound.volume);
        Assert.True(preview.isPlaying);
        Host.Run(2.05f);
        Assert.False(preview.isPlaying);

        settings.back();
        Host.Run(1.35f);
        Assert.Equal("Menu_2", Host.Scene);
    }

    /// <summary>The game mode scene with its three mode objects, each given 8 levels.</summary>
    static gameModeScript GameModeScene()
    {
        Scenes.Music();
        string[] levels = { "level1", "level2", "level3", "level4", "level5", "level6", "level7", "level8" };
        Scenes.Make("BOO5", typeof(BestOutOf5Script)).GetComponent<BestOutOf5Script>().allLevels = levels;
        Scenes.Make("BOO11", typeof(BestOutOf11Script)).GetComponent<BestOutOf11Script>().allLevels = levels;
        Scenes.Make("INF", typeof(InfiniteScript)).GetComponent<InfiniteScript>().allLevels = levels;
        gameModeScript gameMode = new GameObject("GameMode", typeof(gameModeScript)).GetComponent<gameModeScript>();
        gameMode.topDoor = Scenes.Door();
        gameMode.bottomDoor = Scenes.Door();
        gameMode.doorSound = Scenes.Sound();
        // The 1.1 s run lets the doors open, which the bottom-door check confirms before any
        // button is pressed.
        Host.Run(1.1f);
        Assert.Equal(new Vector3(960, -510, 0), gameMode.bottomDoor.transform.position);
        return gameMode;
    }

    [Fact]
    public void GameModeButtonsLoadTheirScenesAndAModeIsChosenFirst()
    {
        gameModeScript gameMode = GameModeScene();
        gameMode.tutorial();
        Host.Run(1.35f);
        Assert.Equal("tutorial", Host.Scene);

        // Clear is called between buttons so that each button starts from a freshly built
        // game-mode screen.
        Host.Clear();
        gameMode = GameModeScene();
        gameMode.back();
        Host.Run(1.35f);
        Assert.Equal("Menu_2", Host.Scene);

        Host.Clear();
        gameMode = GameModeScene();
        // Choosing best-of-5 picks its levels and loads the first one, with round set to 1.
        gameMode.BestOutOf5();
        Host.Run(1.35f);
        BestOutOf5Script bestOf5 = GameObject.FindGameObjectWithTag("BOO5").GetComponent<BestOutOf5Script>();
        Assert.Equal(bestOf5.selectedLevels[0], Host.Scene);
        Assert.Equal(1, bestOf5.round);

        Host.Clear();
        gameMode = GameModeScene();
        gameMode.BestOutOf11();
        Host.Run(1.35f);
        BestOutOf11Script bestOf11 = GameObject.FindGameObjectWithTag("BOO11").GetComponent<BestOutOf11Script>();
        Assert.Equal(bestOf11.selectedLevels[0], Host.Scene);

        Host.Clear();
        gameMode = GameModeScene();
        // Choosing endless loads its currentLevel, and afterwards the unchosen best-of-5 object no
        // longer exists.
        gameMode.Infinite();
        Host.Run(1.35f);
        InfiniteScript endless = GameObject.FindGameObjectWithTag("INF").GetComponent<InfiniteScript>();
        Assert.Equal(endless.currentLevel, Host.Scene);
        Assert.Null(GameObject.FindGameObjectWithTag("BOO5"));
    }
}

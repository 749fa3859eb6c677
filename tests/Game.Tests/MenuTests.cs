using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    menuScript2 Menu2()
    {
        menuScript2 menu = new GameObject("Menu", typeof(AudioSource), typeof(menuScript2)).GetComponent<menuScript2>();
        menu.topDoor = Scenes.Door();
        menu.bottomDoor = Scenes.Door();
        menu.doorSound = menu.GetComponent<AudioSource>();
        return menu;
    }

    [Fact]
    public void Menu2OpensItsDoorsPlaysTheMusicAndLoadsGameModeOnceTheDoorsHaveClosed()
    {
        musicScript music = Scenes.Music(0.5f, 0.8f);
        GameObject session = Scenes.Make("BOO5");
        AudioListener.volume = 0;
        menuScript2 menu = Menu2();

        Host.Run(1.5f);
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

        menu.quit();
        Assert.True(Host.QuitAsked);
        menu.settings();
        Host.Run(1.35f);
        Assert.Equal("settings", Host.Scene);
    }
}

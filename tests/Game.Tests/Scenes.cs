using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Clear();
    }
}

/// <summary>The few objects a scene's scripts need, as the scene would hold them.</summary>
public static class Scenes
{
    public static GameObject Make(string tag, params Type[] components)
    {
        GameObject gameObject = new GameObject(tag, components);
        gameObject.tag = tag;
        return gameObject;
    }

    /// <summary>The object kept through loads, tagged "Music".</summary>
    public static musicScript Music(float musicVolume = 1, float sfxVolume = 1)
    {
        musicScript music = Make("Music", typeof(AudioSource), typeof(musicScript)).GetComponent<musicScript>();
        music.musicVolume = musicVolume;
        music.sfxVolume = sfxVolume;
        return music;
    }

    /// <summary>A player as the scripts find it: tagged Player1 or Player2, with four blank walk sprites.</summary>
    public static T Player<T>(string tag) where T : Component
    {
        GameObject player = Make(tag, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(T));
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        if (player.GetComponent<player1Script>()) player.GetComponent<player1Script>().playerSprites = sprites;
        if (player.GetComponent<player2Script>()) player.GetComponent<player2Script>().playerSprites = sprites;
        return player.GetComponent<T>();
    }

    public static AudioSource Sound()
    {
        return new GameObject("sound", typeof(AudioSource)).GetComponent<AudioSource>();
    }

    public static GameObject Hidden()
    {
        GameObject gameObject = new GameObject();
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>Runs the frames and gives each sprite of the walk cycle the renderer steps to, by index.</summary>
    public static List<int> SpriteSteps(SpriteRenderer renderer, Sprite[] sprites, int frames)
    {
        List<int> steps = new List<int>();
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
            int step = Array.IndexOf(sprites, renderer.sprite);
            if (steps.Count == 0 || steps[steps.Count - 1] != step) steps.Add(step);
        }
        return steps;
    }

    /// <summary>A door of a menu or level, closed at the middle of the screen.</summary>
    public static GameObject Door()
    {
        GameObject door = new GameObject("door");
        door.transform.position = new Vector3(960, 540, 0);
        return door;
    }
}

/// <summary>A level scene: the objects levelControl looks up, and the level's music.</summary>
public class Level
{
    public levelControl control;
    public player1Script player1;
    public player2Script player2;
    public AudioSource gameMusic;

    public Level()
    {
        gameMusic = Scenes.Make("gameMusic", typeof(AudioSource)).GetComponent<AudioSource>();
        player1 = Scenes.Player<player1Script>("Player1");
        player2 = Scenes.Player<player2Script>("Player2");
        control = Scenes.Make("levelControl", typeof(AudioSource), typeof(levelControl)).GetComponent<levelControl>();
        control.player1 = player1.gameObject;
        control.player2 = player2.gameObject;
        control.player1Camera = new GameObject("camera1");
        control.player2Camera = new GameObject("camera2");
        control.cameraStartHight = 6;
        control.player1ReadyUpPanel = Scenes.Hidden();
        control.player2ReadyUpPanel = Scenes.Hidden();
        control.player1ReadyPanel = Scenes.Hidden();
        control.player2ReadyPanel = Scenes.Hidden();
        control.three = Scenes.Hidden();
        control.two = Scenes.Hidden();
        control.one = Scenes.Hidden();
        control.go = Scenes.Hidden();
        control.settingsPanel = Scenes.Hidden();
        control.topDoor = Scenes.Door();
        control.bottomDoor = Scenes.Door();
        control.doorSound = Scenes.Sound();
        control.beep3 = Scenes.Sound();
        control.beep2 = Scenes.Sound();
        control.beep1 = Scenes.Sound();
        control.beepGo = Scenes.Sound();
        control.musicSlider = new GameObject("musicSlider", typeof(UnityEngine.UI.Slider)).GetComponent<UnityEngine.UI.Slider>();
        control.sfxSlider = new GameObject("sfxSlider", typeof(UnityEngine.UI.Slider)).GetComponent<UnityEngine.UI.Slider>();
    }
}

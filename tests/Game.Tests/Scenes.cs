using System;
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

    /// <summary>A door of a menu or level, closed at the middle of the screen.</summary>
    public static GameObject Door()
    {
        GameObject door = new GameObject("door");
        door.transform.position = new Vector3(960, 540, 0);
        return door;
    }
}

/*
 * Builds the objects of the first menu scene by hand: a music object tagged Music, the menu with
 * its two doors and door sound, and two characters for the menu animation. The Host then runs two
 * seconds of frames, and the program prints where the doors and characters stand and the state of
 * both sounds. It then calls the button handler named by the first argument, runs 1.5 s more, and
 * prints either that quitting was asked or the scene the Host last loaded.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the host's part that Unity would: makes the first scene, Menu_2, runs it and clicks a button.
/// Usage: dotnet run --project example [play|settings|quit]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Any argument other than settings or quit, and no argument at all, ends in the play
        // branch of the if chain below.
        string button = args.Length > 0 ? args[0] : "play";

        GameObject music = new GameObject("Music", typeof(AudioSource), typeof(musicScript));
        // The tag is set before any frame runs, so a tag lookup made in the first frame's Awake or
        // Start already finds this object.
        music.tag = "Music";

        GameObject menu = new GameObject("Menu", typeof(AudioSource), typeof(menuScript2));
        menuScript2 menuScript = menu.GetComponent<menuScript2>();
        menuScript.topDoor = new GameObject("topDoor");
        menuScript.bottomDoor = new GameObject("bottomDoor");
        // Both doors start at the same point; the printout after two seconds shows where the
        // menu's scripts have moved them from there.
        menuScript.topDoor.transform.position = new Vector3(960, 540, 0);
        menuScript.bottomDoor.transform.position = new Vector3(960, 540, 0);
        // The door sound is the menu object's own AudioSource, so the volume printed below is read
        // from that component.
        menuScript.doorSound = menu.GetComponent<AudioSource>();

        menuAnimation animation = new GameObject("MenuAnimation", typeof(menuAnimation)).GetComponent<menuAnimation>();
        animation.player1Sprites = BlankSprites();
        animation.player2Sprites = BlankSprites();
        // Each character starts showing index 0 of its four blank sprites, as set in Character
        // below.
        animation.player1 = Character("player1", animation.player1Sprites);
        animation.player2 = Character("player2", animation.player2Sprites);

        // At the Host's frames of 1/60 s this is about 120 frames; the first of them runs every
        // Awake and Start before any Update.
        Host.Run(2);
        Console.WriteLine("Menu_2 after 2 s:");
        Console.WriteLine("  doors: top at " + menuScript.topDoor.transform.position + ", bottom at " + menuScript.bottomDoor.transform.position);
        AudioSource track = music.GetComponent<AudioSource>();
        Console.WriteLine("  music playing: " + track.isPlaying + " at volume " + track.volume.ToString("0.00") + "; door sound at " + menuScript.doorSound.volume.ToString("0.00"));
        // The z angle printed here comes from Transform.eulerAngles, which the Quaternion here
        // keeps wrapped into 0..360.
        Console.WriteLine("  player 1 character at " + animation.player1.transform.position + " facing " + animation.player1.transform.eulerAngles.z);
        Console.WriteLine("  player 2 character at " + animation.player2.transform.position + " facing " + animation.player2.transform.eulerAngles.z);

        Console.WriteLine("Clicked " + button + ".");
        if (button == "settings") menuScript.settings();
        else if (button == "quit") menuScript.quit();
        else menuScript.play();
        // A scene asked for through SceneManager.LoadScene replaces the current one only at the
        // end of a Host frame, so frames must run before Host.Scene can show it.
        Host.Run(1.5f);
        // If no scene was ever loaded, Host.Scene is null and the concatenation prints nothing
        // after the colon.
        Console.WriteLine(Host.QuitAsked ? "Quitting was asked." : "Scene loaded: " + Host.Scene);
    }

    static Sprite[] BlankSprites()
    {
        return new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
    }

    static GameObject Character(string name, Sprite[] sprites)
    {
        GameObject character = new GameObject(name, typeof(SpriteRenderer));
        // The array must hold at least one sprite; an empty one throws here.
        character.GetComponent<SpriteRenderer>().sprite = sprites[0];
        return character;
    }
}

/*
 * Drives the main menu buttons: play and settings slide two door images together, play a door
 * sound and load a named scene after 1.3 seconds, while quit ends the application. Start makes
 * sure the persistent music object tagged Music is playing and copies its stored volumes onto the
 * music and door audio sources.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class menuScript : MonoBehaviour
{

    public GameObject topDoor;
    public GameObject bottomDoor;
    public AudioSource backgroundMusic;
    public AudioSource doorSound;
    private Vector3 topDoorPos, bottomDoorPos;
    private bool closeDoor;
    private IEnumerator doors;


    // Start is called before the first frame update
    void Start()
    {
        topDoorPos = new Vector3(0, 750f, 0);
        bottomDoorPos = new Vector3(0, -750f, 0);

        // PlayMusic returns early if the track is already playing, so coming back to the menu does
        // not restart it.
        GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().PlayMusic();
        backgroundMusic = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();

        // Music is scaled to a tenth of the stored setting: a setting of 1 gives volume 0.1, and
        // 0.5 gives 0.05. The door sound uses its setting unscaled.
        backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;

        doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
    }

    public void play()
    {
        // Stopping the previous door coroutine keeps only one scene load pending; a second press
        // restarts the 1.3 second wait with the newest scene name.
        if (doors != null) StopCoroutine(doors);
        doors = closeDoors("gameModeScene");
        StartCoroutine(doors);
    }

    IEnumerator closeDoors(string lvl)
    {
        topDoorPos = new Vector3(960, 540, 0);
        bottomDoorPos = new Vector3(960, 540, 0);
        closeDoor = true;
        doorSound.Play();

        yield return new WaitForSeconds(1.3f);

        SceneManager.LoadScene(lvl);
    }

    public void settings()
    {
        if (doors != null) StopCoroutine(doors);
        doors = closeDoors("settings");
        StartCoroutine(doors);
    }

    public void quit()
    {
        Debug.Log("Quited game");
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
    
        if (closeDoor)
        {
            topDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(topDoor.GetComponent<RectTransform>().position.x, topDoor.GetComponent<RectTransform>().position.y, topDoor.GetComponent<RectTransform>().position.z),
                                                        topDoorPos, 1000 * Time.deltaTime);

            bottomDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(bottomDoor.GetComponent<RectTransform>().position.x, bottomDoor.GetComponent<RectTransform>().position.y, bottomDoor.GetComponent<RectTransform>().position.z),
                                                        bottomDoorPos, 1000 * Time.deltaTime);
        }
    }
}

/*
 * Second menu controller: on load it opens two door images, sounds the door, destroys leftover
 * objects by tag and makes sure the shared music is playing. play and settings close the doors and
 * load a named scene after 1.3 seconds, while quit ends the application. Unlike menuScript, Update
 * moves the doors every frame toward whatever targets are set, so both opening and closing are
 * just target changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuScript2 : MonoBehaviour
{
    public GameObject topDoor;
    public GameObject bottomDoor;
    public AudioSource backgroundMusic;
    public AudioSource doorSound;
    private Vector3 topDoorPos, bottomDoorPos;
    private IEnumerator doors;


    private void Awake()
    {
        // Open targets sit 1050 units above and below the meeting point (960, 540) used by
        // closeDoors; at 1000 units per second a door covers that distance in 1.05 seconds, before
        // the 1.3 second scene load.
        topDoorPos = new Vector3(960f, 1590f, 0f);
        bottomDoorPos = new Vector3(960f, -510f, 0f);
    }

    // Start is called before the first frame update
    void Start()
    {
        // AudioListener.volume is global and lasts across scene loads, so it is set back to full
        // here.
        AudioListener.volume = 1;
        GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().PlayMusic();

        //Destroy the game sessions if the player got to the menu screen when they failed or complete the level
        if (GameObject.FindGameObjectWithTag("BOO5")) Destroy(GameObject.FindGameObjectWithTag("BOO5"));
        if (GameObject.FindGameObjectWithTag("BOO11")) Destroy(GameObject.FindGameObjectWithTag("BOO11"));
        if (GameObject.FindGameObjectWithTag("INF")) Destroy(GameObject.FindGameObjectWithTag("INF"));


        backgroundMusic = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();

        backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;

        doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();

        // Plays as the doors slide toward their open targets.
        doorSound.Play();
    }

    public void play()
    {
        // Only the newest door coroutine is kept, so a repeat press restarts the wait.
        if (doors != null) StopCoroutine(doors);
        doors = closeDoors("gameModeScene");
        StartCoroutine(doors);
    }

    IEnumerator closeDoors(string lvl)
    {
        topDoorPos = new Vector3(960, 540, 0);
        bottomDoorPos = new Vector3(960, 540, 0);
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
        topDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(topDoor.GetComponent<RectTransform>().position.x, topDoor.GetComponent<RectTransform>().position.y, topDoor.GetComponent<RectTransform>().position.z),
                                                        topDoorPos, 1000 * Time.deltaTime);

        bottomDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(bottomDoor.GetComponent<RectTransform>().position.x, bottomDoor.GetComponent<RectTransform>().position.y, bottomDoor.GetComponent<RectTransform>().position.z),
                                                        bottomDoorPos, 1000 * Time.deltaTime);
    }
}

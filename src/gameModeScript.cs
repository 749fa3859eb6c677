/*
 * Runs a mode-choice menu whose two doors open on entry and close before any scene change. Start
 * plays music through the object tagged "Music" and applies its stored volumes. Each choice starts
 * closeDoors with a scene name. The tutorial and back use fixed names, while each game mode uses
 * the name returned by its tagged mode object's playNextLevel, called right after that object's
 * chosen. Update slides the doors toward whichever targets closeDoors last set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameModeScript : MonoBehaviour {

    public GameObject topDoor;
    public GameObject bottomDoor;
    public AudioSource backgroundMusic;
    public AudioSource doorSound;
    private Vector3 topDoorPos;
    private Vector3 bottomDoorPos;

    private void Awake()
    {
        // These are the open targets, 1050 units above and below the y 540 where closeDoors brings
        // both doors together. At 1000 units per second each trip takes 1.05 s.
        topDoorPos = new Vector3(960, 1590, 0);
        bottomDoorPos = new Vector3(960, -510, 0);
    }

    private void Start()
    {
        AudioListener.volume = 1f;
        GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().PlayMusic();
        // The background source is the same tagged object's AudioSource, and it is set to a tenth
        // of the stored music volume.
        backgroundMusic = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;
        doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        doorSound.Play();
    }

    public void tutorial ()
    {
        StopCoroutine(closeDoors("tutorial"));
        StartCoroutine(closeDoors("tutorial"));
    }

    public void BestOutOf5 ()
    {
        // chosen() runs before playNextLevel(), whose returned string is the scene loaded once the
        // doors close. The same order holds for BestOutOf11 and Infinite.
        GameObject.FindGameObjectWithTag("BOO5").GetComponent<BestOutOf5Script>().chosen();
        StartCoroutine(closeDoors(GameObject.FindGameObjectWithTag("BOO5").GetComponent<BestOutOf5Script>().playNextLevel()));
    }

    public void BestOutOf11()
    {
        GameObject.FindGameObjectWithTag("BOO11").GetComponent<BestOutOf11Script>().chosen();
        StartCoroutine(closeDoors(GameObject.FindGameObjectWithTag("BOO11").GetComponent<BestOutOf11Script>().playNextLevel()));
    }

    public void Infinite()
    {
        GameObject.FindGameObjectWithTag("INF").GetComponent<InfiniteScript>().chosen();
        StartCoroutine(closeDoors(GameObject.FindGameObjectWithTag("INF").GetComponent<InfiniteScript>().playNextLevel()));
    }

    public void back()
    {
        StopCoroutine(closeDoors("Menu_2"));
        StartCoroutine(closeDoors("Menu_2"));
    }

    IEnumerator closeDoors(string lvl)
    {
        topDoorPos = new Vector3(960, 540, 0);
        bottomDoorPos = new Vector3(960, 540, 0);
        doorSound.Play();
        // The 1.3 s wait covers the 1.05 s door travel, so the doors have met before the load.
        yield return new WaitForSeconds(1.3f);
        SceneManager.LoadScene(lvl);
    }

    private void Update()
    {
        // MoveTowards moves each door at most 1000 units per second and never past its target, so
        // a door stops exactly where closeDoors or Awake placed its target.
        topDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(
                            new Vector3(topDoor.GetComponent<RectTransform>().position.x,
                            topDoor.GetComponent<RectTransform>().position.y,
                            topDoor.GetComponent<RectTransform>().position.z), topDoorPos, 1000f * Time.deltaTime);

        bottomDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(
                            new Vector3(bottomDoor.GetComponent<RectTransform>().position.x,
                            bottomDoor.GetComponent<RectTransform>().position.y,
                            bottomDoor.GetComponent<RectTransform>().position.z), bottomDoorPos, 1000f * Time.deltaTime);
    }
}

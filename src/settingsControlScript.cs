/*
 * Runs the settings screen: two doors slide open on entry, sliders edit the music and effects
 * volumes kept on the object tagged Music, and back closes the doors before loading Menu_2. Awake
 * fills the sliders from musicScript, and Start plays the music and the door sound. Update moves
 * the doors toward their targets and writes the slider values back every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class settingsControlScript : MonoBehaviour
{
    public GameObject topDoor, bottomDoor;
    private Vector3 topDoorPos, bottomDoorPos;
    public Slider musicSlider, sfxSlider;
    public AudioSource doorSound, backgroundMusic, sfxSound;
    private float currentSFXValue;
    private bool playingSound;

    private void Awake()
    {
        // Each target lies 1050 units from the point where closeDoors makes the doors meet, so the
        // doors slide apart.
        topDoorPos = new Vector3(960, 1590, 0);
        bottomDoorPos = new Vector3(960, -510, 0);
        musicSlider.value = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume();
        sfxSlider.value = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        // Recorded after the sliders are filled, so Update does not treat the loaded value as a
        // change and play a preview.
        currentSFXValue = sfxSlider.value;
    }

    // Start is called before the first frame update
    void Start()
    {
        GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().PlayMusic();
        backgroundMusic = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;
        sfxSound = GetComponent<AudioSource>();
        playingSound = false;
        doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        doorSound.Play();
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
        // At 1000 units per second the doors cover the 1050 units to the meeting point in about
        // 1.05 seconds, so they are shut before the scene loads.
        yield return new WaitForSeconds(1.3f);
        SceneManager.LoadScene(lvl);
    }

    public void playSound()
    {
        StopCoroutine(playSFX());
        StartCoroutine(playSFX());
    }

    IEnumerator playSFX()
    {
        sfxSound.Play();
        yield return new WaitForSeconds(2);
        sfxSound.Stop();
        playingSound = false;
    }

    // Update is called once per frame
    void Update()
    {
        topDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(topDoor.GetComponent<RectTransform>().position.x, topDoor.GetComponent<RectTransform>().position.y, topDoor.GetComponent<RectTransform>().position.z), topDoorPos, 1000 * Time.deltaTime);
        bottomDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(bottomDoor.GetComponent<RectTransform>().position.x, bottomDoor.GetComponent<RectTransform>().position.y, bottomDoor.GetComponent<RectTransform>().position.z), bottomDoorPos, 1000 * Time.deltaTime);
        GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().setMusicVolume(musicSlider.value);
        GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().setSFXVolume(sfxSlider.value);
        // Music plays at a tenth of its setting; for example, a slider at 0.5 gives a volume of
        // 0.05.
        backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;
        doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        sfxSound.volume = sfxSlider.value;
        // A change while the two-second preview runs only updates currentSFXValue; playingSound
        // clears when playSFX ends.
        if(sfxSlider.value != currentSFXValue)
        {
            if (playingSound == false)
            {
                playSound();
                playingSound = true;
            }
            currentSFXValue = sfxSlider.value;
        }
    }
}

/*
 * Animates a screen built from UI elements: Update eases each door, flag and ribbon toward a
 * target position held in a field, and the coroutines only rewrite those targets on a timer. Start
 * applies stored volumes and chains displayRibbons, Flags and playFireWorks, so the ribbons spread
 * after 0.4 s, the flags move after 0.5 s and the fireworks sound about 1.5 s after Start.
 * backToMenu sends both doors to the centre through closeDoors, which loads the menu scene once
 * they have had time to meet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class drawScreenScript : MonoBehaviour
{
    public GameObject leftFlag;
    public GameObject rightFlag;
    public GameObject leftRibbon;
    public GameObject rightRibbon;
    public GameObject topDoor;
    public GameObject bottomDoor;
    public AudioSource backgroundMusic;
    public AudioSource doorSound;
    public AudioSource fireWorks;

    /// <summary>
    /// These are the targets Update moves the matching RectTransforms toward. The doors start apart
    /// at y 1590 and y -510, which is 1050 units on either side of the y 540 where closeDoors makes
    /// them meet.
    /// </summary>
    private Vector3 topDoorPos;
    private Vector3 bottomDoorPos;
    private Vector3 leftFlagPos;
    private Vector3 rightFlagPos;
    /// <summary>
    /// Although both ribbon targets are public, Awake overwrites them, so any values set on the
    /// component are replaced.
    /// </summary>
    public Vector3 leftRibbonPos;
    public Vector3 rightRibbonPos;

    private void Awake ()
    {
        topDoorPos = new Vector3 (960, 1590, 0);
        bottomDoorPos = new Vector3 (960, -510, 0);
        leftFlagPos = new Vector3 (227, 1273, 0);
        rightFlagPos = new Vector3 (1693, 1273, 0);
        leftRibbonPos = new Vector3 (920, 540, 0);
        rightRibbonPos = new Vector3 (1000, 540, 0);
    }

	private void Start () {
        AudioListener.volume = 1f;
        // This throws if no object is tagged "gameMusic", since the result is used without a
        // check.
        backgroundMusic = GameObject.FindGameObjectWithTag("gameMusic").GetComponent<AudioSource>();
        if (GameObject.FindGameObjectWithTag("Music"))
        {
            // Music is scaled to a tenth of the stored value, so a stored 5 gives 0.5. Both effect
            // sources take the stored SFX volume unchanged. Without a "Music" object, the volumes
            // set on the components stay.
            backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;
            doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            fireWorks.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        }
        doorSound.Play();
        StopCoroutine (displayRibbons ());
        StartCoroutine (displayRibbons ());
    }

    public void backToMenu ()
    {
        StopCoroutine (closeDoors ("Menu_2"));
        StartCoroutine (closeDoors ("Menu_2"));
    }

    IEnumerator displayRibbons ()
    {
        yield return new WaitForSeconds(0.4f);
        // The ribbons first gather at x 920 and x 1000 around the centre. After this wait they
        // spread 460 units each way.
        leftRibbonPos = new Vector3 (460, 540, 0);
        rightRibbonPos = new Vector3 (1460, 540, 0);
        StopCoroutine(Flags());
        StartCoroutine(Flags());
    }

    IEnumerator Flags()
    {
        yield return new WaitForSeconds(0.1f);
        // This runs 0.1 s after the ribbons spread. Each flag then covers about 583 units (300
        // across, 500 down) and arrives roughly 0.58 s later at 1000 units per second.
        leftFlagPos = new Vector3(527, 773, 0);
        rightFlagPos = new Vector3(1393, 773, 0);
        StopCoroutine(playFireWorks());
        StartCoroutine(playFireWorks());
    }

    IEnumerator playFireWorks()
    {
        // The wait starts when the flag targets change, so the fireworks play about 1.5 s after
        // Start.
        yield return new WaitForSeconds(1f);
        fireWorks.Play();
    }

    IEnumerator closeDoors (string lvl)
    {
        // WaitForSeconds and Time.deltaTime both follow the time scale. Restoring a scale of 1
        // here keeps the wait below from stalling and keeps the doors moving if time had been
        // paused.
        Time.timeScale = 1;
        topDoorPos = new Vector3(960, 540, 0);
        bottomDoorPos = new Vector3(960, 540, 0);
        doorSound.Play();
        // At 1000 units per second the doors need 1.05 s to cover 1050 units, so they have met
        // before the scene loads after 1.3 s.
        yield return new WaitForSeconds(1.3f);
        SceneManager.LoadScene (lvl);
    }

    private void Update ()
    {
        // MoveTowards moves each object at most 1000 units per second and never past its target,
        // so objects stop exactly on their targets. When a coroutine changes a target, the new
        // move starts on the next frame.
        topDoor.GetComponent<RectTransform> ().position = Vector3.MoveTowards (
                            new Vector3 (topDoor.GetComponent<RectTransform> ().position.x, 
                            topDoor.GetComponent<RectTransform> ().position.y, 
                            topDoor.GetComponent<RectTransform> ().position.z), topDoorPos, 1000f * Time.deltaTime);

        bottomDoor.GetComponent<RectTransform> ().position = Vector3.MoveTowards (
                            new Vector3 (bottomDoor.GetComponent<RectTransform> ().position.x, 
                            bottomDoor.GetComponent<RectTransform> ().position.y, 
                            bottomDoor.GetComponent<RectTransform> ().position.z), bottomDoorPos, 1000f * Time.deltaTime);

        leftFlag.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(leftFlag.GetComponent<RectTransform>().position.x,
                            leftFlag.GetComponent<RectTransform>().position.y,
                            leftFlag.GetComponent<RectTransform>().position.z), leftFlagPos, 1000f * Time.deltaTime);

        rightFlag.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(rightFlag.GetComponent<RectTransform>().position.x,
                            rightFlag.GetComponent<RectTransform>().position.y,
                            rightFlag.GetComponent<RectTransform>().position.z), rightFlagPos, 1000f * Time.deltaTime);

        leftRibbon.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(leftRibbon.GetComponent<RectTransform>().position.x,
                            leftRibbon.GetComponent<RectTransform>().position.y,
                            leftRibbon.GetComponent<RectTransform>().position.z), leftRibbonPos, 1000f * Time.deltaTime);

        rightRibbon.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(rightRibbon.GetComponent<RectTransform>().position.x,
                            rightRibbon.GetComponent<RectTransform>().position.y,
                            rightRibbon.GetComponent<RectTransform>().position.z), rightRibbonPos, 1000f * Time.deltaTime);
    }
}

/*
 * Animates a win screen: Update moves two doors, two flags and two ribbons toward target positions
 * every frame, and the other methods only change those targets. Start plays the door sound and
 * starts a timed chain that spreads the ribbons at 0.4 seconds, lowers the flags at 0.5 seconds
 * and plays fireworks at 1.5 seconds. backToMenu closes the doors and then loads the menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class winScreenScript : MonoBehaviour {

	public GameObject leftFlag;
	public GameObject rightFlag;
	public GameObject leftRibbon;
	public GameObject rightRibbon;
	public GameObject topDoor;
	public GameObject bottomDoor;
	public AudioSource backgroundMusic;
	public AudioSource doorSound;
	public AudioSource fireWorks;

	private Vector3 topDoorPos;
	private Vector3 bottomDoorPos;

	private Vector3 leftFlagPos;
	private Vector3 rightFlagPos;

	public Vector3 leftRibbonPos;
	public Vector3 rightRibbonPos;

	void Awake()
	{
		// The door targets sit 1050 units above and below y = 540, the point where closeDoors
		// later brings them together.
		topDoorPos = new Vector3(960f, 1590f, 0f);
		bottomDoorPos = new Vector3(960f, -510f, 0f);

		leftFlagPos = new Vector3(227f, 1273f, 0f);
		rightFlagPos = new Vector3(1693f, 1273f, 0f);

		leftRibbonPos = new Vector3(920f, 540f, 0F);
		rightRibbonPos = new Vector3(1000f, 540f, 0F);
	}

	void Start () 
	{
		AudioListener.volume = 1;
		backgroundMusic = GameObject.FindGameObjectWithTag ("gameMusic").GetComponent<AudioSource>();
		if (GameObject.FindGameObjectWithTag ("Music")) 
		{
			// Volumes come from the object tagged Music only when one exists, with music scaled to
			// a tenth, so a stored music volume of 0.8 gives 0.08.
			backgroundMusic.volume = GameObject.FindGameObjectWithTag ("Music").GetComponent<musicScript> ().getMusicVolume () *0.1f;
			doorSound.volume = GameObject.FindGameObjectWithTag ("Music").GetComponent<musicScript> ().getSFXVolume ();
			fireWorks.volume = GameObject.FindGameObjectWithTag ("Music").GetComponent<musicScript> ().getSFXVolume ();
		}
		doorSound.Play ();
		StopCoroutine (displayRibbons ());
		StartCoroutine (displayRibbons ());
	}

	public void backToMenu() 
	{
		StopCoroutine (closeDoors ("Menu_2"));
		StartCoroutine (closeDoors ("Menu_2"));
	}

	IEnumerator displayRibbons()
	{
		yield return new WaitForSeconds (0.4F);
		// Moving the targets apart starts the ribbon slide in Update; each ribbon travels 260
		// units, about 0.26 seconds.
		leftRibbonPos = new Vector3(660f, 540f, 0F);
		rightRibbonPos = new Vector3(1260f, 540f, 0F);
		StopCoroutine (Flags ());
		StartCoroutine (Flags ());
	}

	IEnumerator Flags()
	{
		yield return new WaitForSeconds (0.1F);
		leftFlagPos = new Vector3 (527f, 773f, 0);
		rightFlagPos = new Vector3 (1393f, 773f, 0);
		StopCoroutine (playFireWorks());
		StartCoroutine (playFireWorks());
	}

	IEnumerator playFireWorks()
	{
		yield return new WaitForSeconds (1F);
		fireWorks.Play();
	}

	IEnumerator closeDoors(string lvl)
	{
		// WaitForSeconds and Time.deltaTime both follow timeScale, so at 0 the doors would not
		// move and the scene would never load.
		Time.timeScale = 1;
		// The top door travels 1050 units from its open target, about 1.05 seconds, so the doors
		// close before the 1.3 second wait ends.
		topDoorPos = new Vector3 (960f, 540f, 0f);
		bottomDoorPos = new Vector3(960f, 540f, 0f);
		doorSound.Play ();
		yield return new WaitForSeconds (1.3f);
		SceneManager.LoadScene (lvl);
	}

	void Update () 
	{
		// MoveTowards caps each step at 1000 units per second of scaled time and never overshoots,
		// so every element stops exactly on its target.
		topDoor.GetComponent<RectTransform> ().position = Vector3.MoveTowards (new Vector3 (topDoor.GetComponent<RectTransform> ().position.x, topDoor.GetComponent<RectTransform> ().position.y, topDoor.GetComponent<RectTransform> ().position.z), topDoorPos, 1000f * Time.deltaTime);
		bottomDoor.GetComponent<RectTransform> ().position = Vector3.MoveTowards (new Vector3 (bottomDoor.GetComponent<RectTransform> ().position.x, bottomDoor.GetComponent<RectTransform> ().position.y, bottomDoor.GetComponent<RectTransform> ().position.z), bottomDoorPos, 1000f * Time.deltaTime);
		leftFlag.GetComponent<RectTransform> ().position = Vector3.MoveTowards (new Vector3 (leftFlag.GetComponent<RectTransform> ().position.x, leftFlag.GetComponent<RectTransform> ().position.y, leftFlag.GetComponent<RectTransform> ().position.z), leftFlagPos, 1000f * Time.deltaTime);
		rightFlag.GetComponent<RectTransform> ().position = Vector3.MoveTowards (new Vector3 (rightFlag.GetComponent<RectTransform> ().position.x, rightFlag.GetComponent<RectTransform> ().position.y, rightFlag.GetComponent<RectTransform> ().position.z), rightFlagPos, 1000f * Time.deltaTime);
		leftRibbon.GetComponent<RectTransform>().position = Vector3.MoveTowards (new Vector3 (leftRibbon.GetComponent<RectTransform> ().position.x, leftRibbon.GetComponent<RectTransform> ().position.y, leftRibbon.GetComponent<RectTransform> ().position.z), leftRibbonPos, 1000f * Time.deltaTime);
		rightRibbon.GetComponent<RectTransform>().position = Vector3.MoveTowards (new Vector3 (rightRibbon.GetComponent<RectTransform> ().position.x, rightRibbon.GetComponent<RectTransform> ().position.y, rightRibbon.GetComponent<RectTransform> ().position.z), rightRibbonPos, 1000f * Time.deltaTime);
	}
}

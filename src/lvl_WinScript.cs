/*
 * Ends a round when anything enters this trigger. It stops the game with Time.timeScale 0, shows
 * the winner's screen, gives that player a point on whichever match-mode object is present and
 * plays the round-win sound. gameOver is set last, and lvl_buttonHandler reads it to block
 * pausing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl_WinScript : MonoBehaviour {
	public GameObject winScreen1;
	public GameObject winScreen2;
	public AudioSource roundWinSound;
	public bool gameOver;

	

	// Use this for initialization
	void Start () {
		gameOver = false;
		// With no Music-tagged object, the sound keeps the volume it already has.
		if (GameObject.FindGameObjectWithTag ("Music")) {
			roundWinSound.volume = GameObject.FindGameObjectWithTag ("Music").GetComponent<musicScript> ().getSFXVolume ();
		}

	}

	void Win(Collider2D target){
		if (target.tag == "Player1") {
			winScreen1.SetActive (true);
			winScreen2.SetActive (false);
			// Modes are checked in the order BOO5, BOO11, INF, and only the first one found gets
			// the point. If none is present, no point is awarded.
			if (GameObject.FindGameObjectWithTag ("BOO5")) {
				GameObject.FindGameObjectWithTag ("BOO5").GetComponent<BestOutOf5Script> ().pointToPlayer1 ();
			} else if (GameObject.FindGameObjectWithTag ("BOO11")) {
				GameObject.FindGameObjectWithTag ("BOO11").GetComponent<BestOutOf11Script> ().pointToPlayer1 ();
			} else if (GameObject.FindGameObjectWithTag ("INF")) {
				GameObject.FindGameObjectWithTag ("INF").GetComponent<InfiniteScript> ().pointToPlayer1 ();
			}
		}
		if (target.tag == "Player2") {
			winScreen2.SetActive (true);
			winScreen1.SetActive (false);
			if (GameObject.FindGameObjectWithTag ("BOO5")) {
				GameObject.FindGameObjectWithTag ("BOO5").GetComponent<BestOutOf5Script> ().pointToPlayer2 ();
			} else if (GameObject.FindGameObjectWithTag ("BOO11")) {
				GameObject.FindGameObjectWithTag ("BOO11").GetComponent<BestOutOf11Script> ().pointToPlayer2 ();
			} else if (GameObject.FindGameObjectWithTag ("INF")) {
				GameObject.FindGameObjectWithTag ("INF").GetComponent<InfiniteScript> ().pointToPlayer2 ();
			}
		}
		roundWinSound.Play ();
	}

	void OnTriggerEnter2D(Collider2D target) {
		// A collider with neither player tag still freezes the game, plays the sound and sets
		// gameOver, but shows no win screen.
		Time.timeScale = 0;
		Win (target);
		gameOver = true;
	}

	// Update is called once per frame
	void Update () {
		
	}
}

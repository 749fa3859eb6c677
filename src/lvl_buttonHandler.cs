/*
 * Handles the level's pause, mute and exit buttons. Pausing toggles Time.timeScale between 0 and 1
 * and tells levelControl to pause or resume, but only while neither win point has ended the round.
 * Once one has, Update shows the inactive pause sprite every frame. Muting switches the global
 * AudioListener.volume between 0 and 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class lvl_buttonHandler : MonoBehaviour {

	public GameObject winPoint1;
	public GameObject winPoint2;
	public GameObject gameControl;
	public GameObject pausedButton;
	public GameObject muteButton;
	public GameObject settingsButton;
	public GameObject exitButton;
	public Image pausedGameDisplay;
	public Sprite pausedButtonSprite;
	public Sprite pausedButtonDisactiveSprite;
	public Sprite playButtonSprite;
	public Sprite unmutedButtonSprite;
	public Sprite mutedButtonSprite;
	public bool gamePaused;
	public bool gameMuted;


	// Use this for initialization
	void Start () {
		gamePaused = false;
		pausedGameDisplay.enabled = false;
		// AudioListener.volume is global and outlasts scene loads, so the mute flag and sprite are
		// read from it rather than assumed.
		if (AudioListener.volume == 0) {
			gameMuted = true;
			muteButton.GetComponent<Image> ().sprite = mutedButtonSprite;
		} else {
			gameMuted = false;
			muteButton.GetComponent<Image> ().sprite = unmutedButtonSprite;
		}
	}

	public void exitToMenu(){
		// Time.timeScale also outlasts scene loads; setting it to 1 keeps a pause or win freeze
		// from carrying into the menu.
		Time.timeScale = 1;
		SceneManager.LoadScene ("Menu_2");
	}

	public void pauseGame(){
		// After a win, timeScale is already 0; this guard keeps the button from toggling it back
		// to 1 on a finished round.
		if (!winPoint1.GetComponent<lvl_WinScript> ().gameOver && !winPoint2.GetComponent<lvl_WinScript> ().gameOver) {
			if (!gamePaused) {
				Time.timeScale = 0;
				gamePaused = true;
				gameControl.GetComponent<levelControl> ().pauseGame ();
				pausedGameDisplay.enabled = true;
				pausedButton.GetComponent<Image> ().sprite = playButtonSprite;
			} else if (gamePaused) {
				Time.timeScale = 1;
				gamePaused = false;
				gameControl.GetComponent<levelControl> ().resumeGame ();
				pausedGameDisplay.enabled = false;
				pausedButton.GetComponent<Image> ().sprite = pausedButtonSprite;
			}
		}
	}

	public void muteGame(){
		if(!gameMuted){
			AudioListener.volume = 0;
			gameMuted = true;
			muteButton.GetComponent<Image> ().sprite = mutedButtonSprite;
		}else if(gameMuted){
			// Unmuting always sets 1, not any earlier volume below 1.
			AudioListener.volume = 1;
			gameMuted = false;
			muteButton.GetComponent<Image> ().sprite = unmutedButtonSprite;
		}
	}



	// Update is called once per frame
	void Update () {
		if (winPoint1.GetComponent<lvl_WinScript> ().gameOver || winPoint2.GetComponent<lvl_WinScript> ().gameOver) {
			pausedButton.GetComponent<Image> ().sprite = pausedButtonDisactiveSprite;
		}
	}
}

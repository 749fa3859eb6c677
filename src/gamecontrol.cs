/*
 * Runs a two-player tutorial scene as a numbered phase machine. In it, jimmy shows speech bubbles
 * and plays voice clips between steps. Update acts on the phase only while both players' done
 * flags are set. Several steps start a delayed bubble coroutine that sets checkpointReached, and a
 * space press then bumps the phase to the next handler. The same Update eases the camera, jimmy,
 * the players and two UI door panels toward target positions, and pulses the control hints. It
 * also pushes volumes from a tagged musicScript object and the settings sliders onto the scene's
 * audio sources. Scene changes close the doors before loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gamecontrol : MonoBehaviour {
	/// <summary>
	/// Current tutorial step. Values with no branch in Update (0, 2, 6, 9, 12, 15, 18, 21, 24, 28)
	/// are waiting steps, left by a space press once checkpointReached is true. Step 30 is left
	/// when displayGo sets 31.
	/// </summary>
	public int phase;
	public GameObject camera, player1, player2, jimmy, control1, control2, blocker1, blocker2,blocker3,blocker4, three, two, one, go;
	public GameObject topDoor, bottomDoor, settingsPanel;
	public GameObject[] speechBubbles, itemsWithSound, topDoorSound, bottomDoorSound, rightDoorSound, leftDoorSound;
	/// <summary>
	/// cameraPos and jimmyPos are targets that Update moves the camera and jimmy toward at 3 units
	/// per second, so panning is done by reassigning them. controlScale is both the pulse buffer
	/// and the rest scale the hints lerp back to.
	/// </summary>
	public Vector3 cameraPos, jimmyPos, controlScale;
	/// <summary>
	/// Screen-space targets for the door panels; Awake sets the open positions and closeDoors
	/// replaces both with y 540.
	/// </summary>
	private Vector3 topDoorPos, bottomDoorPos;
	public Vector2 player1Pos, player2Pos;
	/// <summary>
	/// p1Done and p2Done gate the phase machine; other code sets them through setPlayer1 and
	/// setPlayer2, and continueGame clears them. checkpointReached lets the space key advance the
	/// phase.
	/// </summary>
	public bool p1Done, p2Done, checkpointReached, displayControls, gamePaused, movePlayers;
	private bool settingsPanelOpen, playingSound;
	/// <summary>
	/// Last seen SFX slider value, compared each frame to detect a change.
	/// </summary>
	private float currentSFXValue;
	public Slider musicSlider, sfxSlider;

	public AudioSource[] sounds;
    public AudioSource backgroundMusic, sfxSound, doorSound, beep3, beep2, beep1, beepGo;

	public float maxAmp, minAmp;

	/// <summary>
	/// The sliders are loaded from musicScript only if the tagged object exists. currentSFXValue is
	/// copied after that, so the first Update sees no change and plays no preview sound.
	/// </summary>
	void Awake(){
		topDoorPos = new Vector3(960, 1590, 0);
		bottomDoorPos = new Vector3(960, -510, 0);
		cameraPos = new Vector3(camera.transform.position.x, 0, camera.transform.position.z);
		jimmyPos = new Vector3(jimmy.transform.position.x, -18.9f, jimmy.transform.position.z);
		controlScale = new Vector3(1, 1, 0);
		
		if (GameObject.FindGameObjectWithTag("Music")){
			musicSlider.value = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume();
			sfxSlider.value = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
		}

		currentSFXValue = sfxSlider.value;
	}

	/// <summary>
	/// timeScale is global and survives scene loads; it is reset here so the WaitForSeconds delays
	/// below run on scaled time.
	/// </summary>
	void Start () {
		Time.timeScale = 1;

		phase = 0;
		backgroundMusic = GameObject.FindGameObjectWithTag("gameMusic").GetComponent<AudioSource>();
        // Background music plays at a tenth of the stored music volume, so a value of 1 gives 0.1.
        backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume()*0.1f;
        doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        beep3.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        beep2.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        beep1.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        beepGo.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        sfxSound = GetComponent<AudioSource>();
		playingSound = false;
		doorSound.Play();
		// Each tagged group is fetched once and kept; Update later reuses these arrays instead of
		// searching for the objects again.
		if (GameObject.FindGameObjectWithTag("topDoor")){
			topDoorSound = GameObject.FindGameObjectsWithTag("topDoor");
			for (int i = 0; i < topDoorSound.Length; i++){
				topDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
			}
		}
		
		if (GameObject.FindGameObjectWithTag("bottomDoor")){
			bottomDoorSound = GameObject.FindGameObjectsWithTag("bottomDoor");
			for (int i = 0; i < bottomDoorSound.Length; i++){
				bottomDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
			}
		}
		
		if (GameObject.FindGameObjectWithTag("rightDoor")){
			rightDoorSound = GameObject.FindGameObjectsWithTag("rightDoor");
			for (int i = 0; i < rightDoorSound.Length; i++){
				rightDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
			}
		}
		
		if (GameObject.FindGameObjectWithTag("leftDoor")){
			leftDoorSound = GameObject.FindGameObjectsWithTag("leftDoor");
			for (int i = 0; i < leftDoorSound.Length; i++){
				leftDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
			}
		}
		
		if (GameObject.FindGameObjectWithTag("item")){
			itemsWithSound = GameObject.FindGameObjectsWithTag("item");
			for (int i = 0; i < itemsWithSound.Length; i++){
				itemsWithSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
			}
		}

		GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().StopMusic();

		// Every AudioSource on jimmy, indexed by the sound argument of the bubble coroutines;
		// indices 0 to 3 are used.
		sounds = jimmy.GetComponents<AudioSource>();
		for(int i = 0 ; i<sounds.Length;i++){
			sounds[i].volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
		}

		// The players start frozen with both done flags true, so the phase machine can run its
		// opening steps without player input. continueGame reverses these settings.
		player1.GetComponent<player1Script>().setFreeze(true);
		player2.GetComponent<player2Script>().setFreeze(true);
		p1Done = true;
		p2Done = true;
		checkpointReached = false;
		gamePaused = false;
		// With both set to 0.05, the control pulse in Update swings between scale 1.0 and 1.1.
		maxAmp = 0.05f;
		minAmp = 0.05f;

		StopCoroutine(preView());
		StartCoroutine(preView());
	}

	/// <summary>
	/// After 1 s this lowers the camera target to y -11.77, then chains screenPanning. A drop of
	/// 11.77 units at 3 units per second takes about 3.9 s, which is close to the 4 s wait in
	/// screenPanning.
	/// </summary>
	IEnumerator preView(){
		yield return new WaitForSeconds(1);
		cameraPos = new Vector3(camera.transform.position.x, -11.77f, camera.transform.position.z);
		StopCoroutine(screenPanning());
		StartCoroutine(screenPanning());
	}

	public void setPhase(int p){
		this.phase = p;
	}

	public int getPhase(){
		return this.phase;
	}

	/// <summary>
	/// Update needs both flags true before it handles the current phase.
	/// </summary>
	public void setPlayer1(bool val){
		p1Done = val;
	}

	public void setPlayer2(bool val){
		p2Done = val;
	}

	public bool getPlayer1(){
		return p1Done;
	}

	public bool getPlayer2(){
		return p2Done;
	}

	/// <summary>
	/// The stage launchers differ only in the delay before the bubble: waitBubble 0.5 s, waitStage0
	/// 1.5 s, waitStage 2 s, waitStage2 5 s. Each coroutine plays sounds[sound], shows
	/// speechBubbles[val] and sets checkpointReached.
	/// </summary>
	public void callStage0(int val, int sound){
		StopCoroutine(waitStage0(val, sound));
		StartCoroutine(waitStage0(val, sound));
	}

	public void callStage(int val, int sound){
		StopCoroutine(waitStage(val, sound));
		StartCoroutine(waitStage(val, sound));
	}

	/// <summary>
	/// While paused, the space key no longer advances the phase.
	/// </summary>
	public void pauseGame(){
        gamePaused = true;
    }

    public void resumeGame(){
        gamePaused = false;
    }

    public void callStage2(int val, int sound){
        StopCoroutine(waitStage2(val, sound));
		StartCoroutine(waitStage2(val, sound));
    }
    
    /// <summary>
    /// Plays the SFX preview for 2 s. playSFX clears playingSound at the end, so the next slider
    /// change can start another preview.
    /// </summary>
    public void playSound(){
    	StopCoroutine(playSFX());
		StartCoroutine(playSFX());
    }

    IEnumerator playSFX(){
        sfxSound.Play();
        yield return new WaitForSeconds(2);
        sfxSound.Stop();
        playingSound = false;
    }

	/// <summary>
	/// After 4 s this raises jimmy's target from y -18.9 to -16 and opens bubble 0 with sounds[3].
	/// Another 1.5 s later checkpointReached is true, and phase 0 waits for space.
	/// </summary>
	IEnumerator screenPanning(){
		yield return new WaitForSeconds(4);
		jimmyPos = new Vector3(jimmy.transform.position.x, -16, jimmy.transform.position.z);
		jimmy.GetComponent<jimmyScript>().talkCentre();
		StopCoroutine(waitStage0(0, 3));
		StartCoroutine(waitStage0(0, 3));
	}

	IEnumerator waitStage0(int val, int sound){
		yield return new WaitForSeconds(1.5f);
		sounds[sound].Play();
		speechBubbles[val].GetComponent<SpriteRenderer>().enabled = true;
		checkpointReached = true;
	}

	IEnumerator waitStage(int val, int sound){
		yield return new WaitForSeconds(2);
		sounds[sound].Play();
		speechBubbles[val].GetComponent<SpriteRenderer>().enabled = true;
		checkpointReached = true;
	}
	IEnumerator waitStage2(int val, int sound){
		yield return new WaitForSeconds(5);
		sounds[sound].Play();
		speechBubbles[val].GetComponent<SpriteRenderer>().enabled = true;
		checkpointReached = true;
	}

	public void callBubble(int val, int sound){
		StopCoroutine(waitBubble(val, sound));
		StartCoroutine(waitBubble(val, sound));
	}

	IEnumerator waitBubble(int val, int sound){
		yield return new WaitForSeconds(0.5f);
		sounds[sound].Play();
		speechBubbles[val].GetComponent<SpriteRenderer>().enabled = true;
		checkpointReached = true;
	}

	/// <summary>
	/// The offset is taken from jimmy's current position, not his target. If he is still moving,
	/// the new target depends on where he is mid-way; at y -13.8 it becomes -16.8.
	/// </summary>
	public void jimmyDisappear(){
		jimmyPos = new Vector3(jimmy.transform.position.x, jimmy.transform.position.y - 3f, jimmy.transform.position.z);
	}

	public void jimmyAppear(){
		jimmyPos = new Vector3(jimmy.transform.position.x, jimmy.transform.position.y + 2f, jimmy.transform.position.z);
	}

	/// <summary>
	/// Clearing checkpointReached stops the space key until the next bubble coroutine sets it
	/// again. Clearing the done flags makes Update wait for both players.
	/// </summary>
	public void continueGame(){
		player1.GetComponent<player1Script>().setFreeze(false);
		player2.GetComponent<player2Script>().setFreeze(false);
		p1Done = false;
		p2Done = false;
		checkpointReached = false;
	}

	/// <summary>
	/// Chains displayThree, displayTwo, displayOne and displayGo, one second each. About 4 s later
	/// the phase becomes 31.
	/// </summary>
	public void countDown(){
		StopCoroutine(displayThree());
		StartCoroutine(displayThree());
	}

	/// <summary>
	/// closeDoors waits on scaled time and the doors move by Time.deltaTime, so at timeScale 0
	/// neither would progress; the same holds for the two methods below.
	/// </summary>
	public void resetTutorial(){
		Time.timeScale = 1;
		StopCoroutine(closeDoors("tutorial"));
		StartCoroutine(closeDoors("tutorial"));
	}

	public void backToGamemode(){
		Time.timeScale = 1;
		StopCoroutine(closeDoors("gameModeScene"));
		StartCoroutine(closeDoors("gameModeScene"));
	}

	public void backToMainMenu(){
		Time.timeScale = 1;
		StopCoroutine(closeDoors("Menu_2"));
		StartCoroutine(closeDoors("Menu_2"));
	}

	/// <summary>
	/// While the panel is open, Update writes the slider values into musicScript every frame.
	/// </summary>
	public void openSettingsPanel(){
		settingsPanelOpen = true;
		settingsPanel.SetActive(true);
	}

	public void closeSettingsPanel(){
		settingsPanelOpen = false;
		settingsPanel.SetActive(false);
	}

	IEnumerator displayThree(){
		three.SetActive(true);
		beep3.Play();
		yield return new WaitForSeconds(1);
		three.SetActive(false);
		StopCoroutine(displayTwo());
		StartCoroutine(displayTwo());
	}

	IEnumerator displayTwo(){
		two.SetActive(true);
		beep2.Play();
		yield return new WaitForSeconds(1);
		two.SetActive(false);
		StopCoroutine(displayOne());
		StartCoroutine(displayOne());
	}

	IEnumerator displayOne(){
		one.SetActive(true);
		beep1.Play();
		yield return new WaitForSeconds(1);
		one.SetActive(false);
		StopCoroutine(displayGo());
		StartCoroutine(displayGo());
	}

	/// <summary>
	/// The only place that sets phase 31.
	/// </summary>
	IEnumerator displayGo(){
		go.SetActive(true);
		beepGo.Play();
		yield return new WaitForSeconds(1);
		go.SetActive(false);
		phase = 31; // Continue Game Indicator
	}

	/// <summary>
	/// Both doors target y 540. From the open targets that is 1050 units each, about 1.05 s at 1000
	/// units per second, so they meet before the 1.3 s wait ends and the scene loads.
	/// </summary>
	IEnumerator closeDoors(string lvl){
		topDoorPos = new Vector3(960, 540, 0);
		bottomDoorPos = new Vector3(960, 540, 0);
		doorSound.Play();
		yield return new WaitForSeconds(1.3f);

		SceneManager.LoadScene(lvl);
	}



	/// <summary>
	/// The phase handler runs before the space check. A phase bumped by space is therefore handled
	/// on the next frame.
	/// </summary>
	void Update () {
		// Handlers that skip continueGame leave both flags true, so consecutive branches run on
		// successive frames: 4, 5 and 6 take three frames.
		if (p1Done && p2Done && phase!=0){
			if (phase == 1){
				//stop speech bubble1 show speech bubble2
                speechBubbles[0].GetComponent<SpriteRenderer>().enabled = false;
                speechBubbles[1].GetComponent<SpriteRenderer>().enabled = true;
				sounds[1].Play();
				displayControls = true;
				phase = 2;		// Begin Tutorial Together
			}
			else if(phase == 3){
				//stop speech bubble2
				displayControls = false;
				controlScale = new Vector3(1, 1, 0);
				speechBubbles[1].GetComponent<SpriteRenderer>().enabled = false;
				jimmyDisappear();
				continueGame();
				phase = 4;	// Controls
			}
			else if(phase == 4){
				// Turns on two blocking colliders and pans the camera and jimmy down for the next
				// section.
				blocker1.GetComponent<BoxCollider2D>().enabled = true;
				blocker2.GetComponent<BoxCollider2D>().enabled = true;
				cameraPos = new Vector3(camera.transform.position.x, -9.5f, camera.transform.position.z);
				jimmyPos = new Vector3(jimmy.transform.position.x, -13.8f, jimmy.transform.position.z);
				phase = 5;
			}
			else if(phase == 5){
				jimmy.GetComponent<jimmyScript>().talkCentre();
				callStage(2, 0);	//index 2 change speech bubble
				phase = 6;	// Jump
			}
			else if(phase == 7){
				speechBubbles[2].GetComponent<SpriteRenderer>().enabled = false;
				jimmy.GetComponent<jimmyScript>().jimmyResume("centre");
				continueGame();
				phase = 8;
			}
			else if (phase == 8){
				jimmy.GetComponent<jimmyScript>().talkLeft();
				callBubble(3,2);
				phase = 9;		// End Jump = Begin Walk Left
			}
			else if(phase == 10){
				speechBubbles[3].GetComponent<SpriteRenderer>().enabled = false;
				jimmy.GetComponent<jimmyScript>().jimmyResume("left");
				continueGame();
				phase = 11;
			}
			else if (phase == 11){
				jimmy.GetComponent<jimmyScript>().talkRight();
				callBubble(4,0);
				phase = 12;		// End Walk Left = Begin Walk Right
			}
			else if(phase == 13){
				speechBubbles[4].GetComponent<SpriteRenderer>().enabled = false;
				jimmy.GetComponent<jimmyScript>().jimmyResume("right");
				continueGame();
				phase = 14;
			}
			else if (phase == 14){
				jimmy.GetComponent<jimmyScript>().talkLeft();
				callBubble(5,1);
				phase = 15;		// End Walk Right = Continue level
			}
			else if(phase == 16){
				speechBubbles[5].GetComponent<SpriteRenderer>().enabled = false;
				jimmy.GetComponent<jimmyScript>().jimmyResume("left");
				continueGame();
				phase = 17;
			}
			else if (phase == 17){
				jimmy.GetComponent<jimmyScript>().talkRight();
				callBubble(6,2);
				phase = 18;		// End Walk Right = Continue level
			}
			else if(phase == 19){
				speechBubbles[6].GetComponent<SpriteRenderer>().enabled = false;
				jimmy.GetComponent<jimmyScript>().jimmyResume("right");
				continueGame();
				phase = 20;
			}
			else if (phase == 20){
				jimmy.GetComponent<jimmyScript>().talkCentre();
				callBubble(7,1);
				phase = 21;
			}
			else if(phase == 22){
				speechBubbles[7].GetComponent<SpriteRenderer>().enabled = false;
				jimmy.GetComponent<jimmyScript>().jimmyResume("centre");
				continueGame();
				phase = 23;
			}
			else if (phase == 23){
				jimmy.GetComponent<jimmyScript>().talkCentre();
				callBubble(8,0);
				phase = 24;
			}
			else if(phase == 25){
				speechBubbles[8].GetComponent<SpriteRenderer>().enabled = false;
				jimmy.GetComponent<jimmyScript>().jimmyResume("centre");
				jimmyDisappear();
				continueGame();
				phase = 26;
			}
			else if(phase == 26){
				// Players glide at 1 unit per second toward fixed spots while the camera returns
				// to y 0.
				player1Pos = new Vector2(-8.09f, -4.23f);
				player2Pos = new Vector2(8.09f, -4.23f);
				movePlayers = true;
				cameraPos = new Vector3(camera.transform.position.x, 0, camera.transform.position.z);
				jimmyPos = new Vector3(jimmy.transform.position.x, -4.1f, jimmy.transform.position.z);
				phase = 27;
			}
			else if(phase == 27){
				jimmy.GetComponent<jimmyScript>().talkCentre();
				callStage2(9, 3);	//index 9 change speech bubble
				phase = 28;
			}
			else if(phase == 29){
				blocker3.GetComponent<BoxCollider2D>().enabled = true;
				blocker4.GetComponent<BoxCollider2D>().enabled = true;
				movePlayers = false;
				// Clearing checkpointReached here keeps space from skipping step 30 while the
				// countdown runs.
				checkpointReached = false;
				speechBubbles[9].GetComponent<SpriteRenderer>().enabled = false;
				jimmyDisappear();
				countDown();
				phase = 30;
			}
			else if(phase == 31){
				// continueGame clears the flags, so this runs again each time both players report
				// done.
				continueGame();
			}
		}

		// Each press adds one. While checkpointReached stays true, further presses keep advancing
		// the phase.
		if (checkpointReached && !gamePaused && Input.GetKeyDown("space")){
			phase++;
		}

		// MoveTowards never overshoots the target, so repeated calls settle exactly on cameraPos
		// and jimmyPos.
		camera.transform.position = Vector3.MoveTowards(new Vector3(camera.transform.position.x, camera.transform.position.y, camera.transform.position.z), cameraPos, 3f * Time.deltaTime);
		jimmy.transform.position = Vector3.MoveTowards(new Vector3(jimmy.transform.position.x, jimmy.transform.position.y, jimmy.transform.position.z), jimmyPos, 3f * Time.deltaTime);

		if (displayControls){
			for (int i = 0; i < 3; i++){
				// All three axes get the same value, and the pulse repeats every 2π/5, about 1.26
				// s.
				controlScale[i] = maxAmp + minAmp*Mathf.Sin(5 * Time.time) +1f;
			}
			control1.transform.localScale = controlScale;
			control2.transform.localScale = controlScale;

		}
		else {
			// Each frame closes 5 × deltaTime of the gap to controlScale, which phase 3 resets to
			// (1, 1, 0).
			control1.transform.localScale = Vector3.Lerp(new Vector3(control1.transform.localScale.x, control1.transform.localScale.y, control1.transform.localScale.z), controlScale, 5f * Time.deltaTime);
			control2.transform.localScale = Vector3.Lerp(new Vector3(control2.transform.localScale.x, control2.transform.localScale.y, control2.transform.localScale.z), controlScale, 5f * Time.deltaTime);
		}

		if (movePlayers){
			player1.transform.position = Vector2.MoveTowards(new Vector2(player1.transform.position.x, player1.transform.position.y), player1Pos, 1f * Time.deltaTime);
			player2.transform.position = Vector2.MoveTowards(new Vector2(player2.transform.position.x, player2.transform.position.y), player2Pos, 1f * Time.deltaTime);
		}

		if (settingsPanelOpen){
			GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().setMusicVolume(musicSlider.value);
			GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().setSFXVolume(sfxSlider.value);
            backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume()*0.1f;
            doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();

            for (int i = 0; i < sounds.Length; i++){
				sounds[i].volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
			}
			// Only the arrays captured in Start are updated; objects tagged after Start are not
			// included.
			if (GameObject.FindGameObjectWithTag("topDoor")){
				for (int i = 0; i < topDoorSound.Length; i++){
					topDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
				}
			}
			if (GameObject.FindGameObjectWithTag("bottomDoor")){
				for (int i = 0; i < bottomDoorSound.Length; i++){
					bottomDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
				}
			}
			if (GameObject.FindGameObjectWithTag("rightDoor")){
				for (int i = 0; i < rightDoorSound.Length; i++){
					rightDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
				}
			}
			if (GameObject.FindGameObjectWithTag("leftDoor")){
				for (int i = 0; i < leftDoorSound.Length; i++){
					leftDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
				}
			}
			if (GameObject.FindGameObjectWithTag("item")){
				for (int i = 0; i < itemsWithSound.Length; i++){
					itemsWithSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
				}
			}
		}

		// The countdown beeps follow the stored SFX volume every frame, whether or not the panel
		// is open.
		beep3.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
		beep2.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
		beep1.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
		beepGo.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();

		sfxSound.volume = sfxSlider.value;

		// A preview starts only when none is playing. currentSFXValue still updates on every
		// change, so dragging for two seconds triggers one preview.
		if(sfxSlider.value != currentSFXValue){
				if(playingSound == false){
				playSound();
				playingSound = true;
			}
			currentSFXValue = sfxSlider.value;
		}

		// The doors move at 1000 units per second toward their targets, open or closed.
		topDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(topDoor.GetComponent<RectTransform>().position.x, topDoor.GetComponent<RectTransform>().position.y, topDoor.GetComponent<RectTransform>().position.z), topDoorPos, 1000 * Time.deltaTime);
		bottomDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(bottomDoor.GetComponent<RectTransform>().position.x, bottomDoor.GetComponent<RectTransform>().position.y, bottomDoor.GetComponent<RectTransform>().position.z), bottomDoorPos, 1000 * Time.deltaTime);
	}
}

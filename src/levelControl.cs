/*
 * Runs one round's scene flow. On load it freezes both players and raises both cameras to a start
 * height, then after a one-second wait pans them down to y = 0 as a preview of the level. Once
 * both cameras reach exactly 0, each player readies up with W or the up arrow, and when both are
 * ready a chained 3-2-1-go countdown unfreezes them. Volumes are read from a persistent object
 * tagged "Music" and are pushed to every cached sound source each frame while the settings panel
 * is open. Round endings freeze the players and run closeDoors, which slides two UI door panels to
 * the centre and then loads a scene by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelControl : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject player1Camera;
    public GameObject player2Camera;
    public GameObject player1ReadyUpPanel;
    public GameObject player2ReadyUpPanel;
    public GameObject player1ReadyPanel;
    public GameObject player2ReadyPanel;

    public GameObject three;
    public GameObject two;
    public GameObject one;
    public GameObject go;

    public GameObject topDoor;
    public GameObject bottomDoor;
    public GameObject settingsPanel;
    
    public GameObject[] itemsWithSound;
    public GameObject[] topDoorSound; 
    public GameObject[] bottomDoorSound;
    public GameObject[] rightDoorSound;
    public GameObject[] leftDoorSound;

    public Vector3 cameraEndPos1;
    public Vector3 cameraEndPos2;
    /// <summary>
    /// Targets that Update moves the two door panels toward each frame. Awake sets them apart, and
    /// closeDoors sets both to the same centre point.
    /// </summary>
    Vector3 topDoorPos;
    Vector3 bottomDoorPos;

    AudioSource backgroundMusic;
    public AudioSource sfxSound;
    public AudioSource doorSound;
    public AudioSource roundWinSound;
    public AudioSource beep3;
    public AudioSource beep2;
    public AudioSource beep1;
    public AudioSource beepGo;

    public Slider musicSlider;
    public Slider sfxSlider;

    public float cameraStartHight;
    /// <summary>
    /// The last SFX slider value seen. Update compares the slider against it to detect that the
    /// slider moved.
    /// </summary>
    float currentSFXValue;
    /// <summary>
    /// Set when a preview sound starts and cleared by playSFX after its two seconds. While it is
    /// true, further slider changes do not restart the sound.
    /// </summary>
    bool playingSound;

    public bool gamePaused;
    /// <summary>
    /// Set once both players are ready. From then on, camera panning and the ready-up handling in
    /// Update stop.
    /// </summary>
    public bool releaseCamera;
    /// <summary>
    /// Set by preView after its one-second wait. Camera panning in Update waits for it, so the pan
    /// never uses unset targets.
    /// </summary>
    public bool previewDone;
    public bool player1Ready;
    public bool player2Ready;
    bool settingsPanelOpen;

    void Awake()
    {
        previewDone = false;
        //shift door (scene end)
        topDoorPos = new Vector3(960, 1590, 0);
        // Both door targets sit 1050 units from the centre y of 540 that closeDoors uses (1590 −
        // 540 = 1050 and 540 − (−510) = 1050). At 1000 units per second each door needs about 1.05
        // s to travel that far.
        bottomDoorPos = new Vector3(960, -510, 0);
        player1.GetComponent<player1Script>().setFreeze(true);
        player2.GetComponent<player2Script>().setFreeze(true);
        // Only y changes and x and z are kept. preView later targets y = 0, so the pan runs from
        // cameraStartHight down to 0.
        player1Camera.transform.position = new Vector3(player1Camera.transform.position.x, cameraStartHight, player1Camera.transform.position.z);
        player2Camera.transform.position = new Vector3(player2Camera.transform.position.x, cameraStartHight, player2Camera.transform.position.z);
        // The sliders are initialised from the Music object only when it exists. Otherwise they
        // keep the values they already hold.
        if (GameObject.FindGameObjectWithTag("Music"))
        {
            musicSlider.value = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume();
            sfxSlider.value = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        }
        // Snapshot taken after the sliders are set. Without it, the first Update would treat the
        // initial value as a change and play the preview sound.
        currentSFXValue = sfxSlider.value;
    }

    void Start()
    {
        // Resets the time scale so that the WaitForSeconds waits and the deltaTime-based movement
        // run at normal speed, even if an earlier scene left it changed.
        Time.timeScale = 1;

        //get background music
        if (GameObject.FindGameObjectWithTag("Music"))
        {
            // Stops the persistent Music object's own playback. The level then uses its own source
            // tagged "gameMusic", which must exist or the next line throws.
            GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().StopMusic();
        }
        backgroundMusic = GameObject.FindGameObjectWithTag("gameMusic").GetComponent<AudioSource>();
        if (GameObject.FindGameObjectWithTag("Music"))
        {
            // Music volume is scaled by 0.1. For example, a stored volume of 0.8 plays at 0.08.
            // SFX sources further down get the stored value unscaled.
            backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;
        }
        
        gamePaused = false;
        releaseCamera = false;
        player1Ready = false;
        player2Ready = false;
        // Replaces any assigned sfxSound with this object's own AudioSource.
        sfxSound = GetComponent<AudioSource>();
        playingSound = false;
        if (GameObject.FindGameObjectWithTag("Music"))
        {
            doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beep3.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beep2.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beep1.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beepGo.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
        }
        // Played as the scene opens, while Update moves the door panels toward their apart
        // positions.
        doorSound.Play();

        //objects --> sfx
        if (GameObject.FindGameObjectWithTag("Music"))
        {
             //topDoor
            if(GameObject.FindGameObjectWithTag("topDoor"))
            {
                // The tagged objects are searched once here and cached. The settings loop in
                // Update reuses these arrays, so objects tagged after Start are not updated. Each
                // object found must carry an AudioSource.
                topDoorSound = GameObject.FindGameObjectsWithTag("topDoor");
                for(int i = 0; i<topDoorSound.Length; i++)
                {
                    topDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //bottomDoor
            if(GameObject.FindGameObjectWithTag("bottomDoor"))
            {
                bottomDoorSound = GameObject.FindGameObjectsWithTag("bottomDoor");
                for(int i = 0; i<bottomDoorSound.Length; i++)
                {
                    bottomDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //rightDoor
            if(GameObject.FindGameObjectWithTag("rightDoor"))
            {
                rightDoorSound = GameObject.FindGameObjectsWithTag("rightDoor");
                for(int i = 0; i<rightDoorSound.Length; i++)
                {
                    rightDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //leftDoor
            if(GameObject.FindGameObjectWithTag("leftDoor"))
            {
                leftDoorSound = GameObject.FindGameObjectsWithTag("leftDoor");
                for(int i = 0; i<leftDoorSound.Length; i++)
                {
                    leftDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //items w/ sounds
            if(GameObject.FindGameObjectWithTag("item"))
            {
                itemsWithSound = GameObject.FindGameObjectsWithTag("item");
                for(int i = 0; i<itemsWithSound.Length; i++)
                {
                    itemsWithSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
        }

        StopCoroutine(preView());
        // Starts the one-second timer that sets the pan targets and previewDone.
        StartCoroutine(preView());
    }

    /// <summary>
    /// Picks the match mode by which tag exists, checked in the order BOO5, BOO11, INF. The first
    /// one found supplies the next scene name through playNextLevel, and closeDoors loads it. If
    /// none exists, nothing happens.
    /// </summary>
    public void continueToNextLevel()
    {
        if(GameObject.FindGameObjectWithTag("BOO5"))
        {
            string nextLevel = GameObject.FindGameObjectWithTag("BOO5").GetComponent<BestOutOf5Script>().playNextLevel();
            StartCoroutine(closeDoors(nextLevel));
        }
        else if(GameObject.FindGameObjectWithTag("BOO11"))
        {
            string nextLevel = GameObject.FindGameObjectWithTag("BOO11").GetComponent<BestOutOf11Script>().playNextLevel();
            StartCoroutine(closeDoors(nextLevel));
        }
        else if(GameObject.FindGameObjectWithTag("INF"))
        {
            string nextLevel = GameObject.FindGameObjectWithTag("INF").GetComponent<InfiniteScript>().playNextLevel();
            StartCoroutine(closeDoors(nextLevel));
        }
    }

    /// <summary>
    /// Uses the same tag order as continueToNextLevel, but only calls decideWinner on the mode
    /// object. No scene is loaded here.
    /// </summary>
    public void backToMenu()
    {
        if(GameObject.FindGameObjectWithTag("BOO5"))
            {
                GameObject.FindGameObjectWithTag("BOO5").GetComponent<BestOutOf5Script>().decideWinner();
            }
            else if(GameObject.FindGameObjectWithTag("BOO11"))
            {
                GameObject.FindGameObjectWithTag("BOO11").GetComponent<BestOutOf11Script>().decideWinner();
            }
            else if(GameObject.FindGameObjectWithTag("INF"))
            {
                GameObject.FindGameObjectWithTag("INF").GetComponent<InfiniteScript>().decideWinner();
            }
    }

    /// <summary>
    /// Freezes both players first so no input moves them while the doors close. Then
    /// "player1_WinScreen" is loaded after the door animation. player2Wins and playersDraw do the
    /// same with their own scene names.
    /// </summary>
    public void player1Wins()
    {
        player1.GetComponent<player1Script>().setFreeze(true);
        player2.GetComponent<player2Script>().setFreeze(true);
        StopCoroutine(closeDoors("player1_WinScreen"));
        StartCoroutine(closeDoors("player1_WinScreen"));
    }

    public void player2Wins()
    {
        player1.GetComponent<player1Script>().setFreeze(true);
        player2.GetComponent<player2Script>().setFreeze(true);
        StopCoroutine(closeDoors("player2_WinScreen"));
        StartCoroutine(closeDoors("player2_WinScreen"));
    }
    public void playersDraw()
    {
        player1.GetComponent<player1Script>().setFreeze(true);
        player2.GetComponent<player2Script>().setFreeze(true);
        StopCoroutine(closeDoors("drawScreen"));
        StartCoroutine(closeDoors("drawScreen"));
    }

    public void pauseGame()
    {
        gamePaused = true;
    }
    public void resumeGame()
    {
        gamePaused = false;
    }
    /// <summary>
    /// Starts the chain displayThree → displayTwo → displayOne → displayGo. Each step shows its
    /// object and beep for one second, so the players unfreeze about four seconds after both are
    /// ready.
    /// </summary>
    public void countDown()
    {
        StopCoroutine(displayThree());
        StartCoroutine(displayThree());
    }
    /// <summary>
    /// While the flag is true, Update writes the slider values into the Music object and reapplies
    /// all volumes every frame.
    /// </summary>
    public void openSettingsPanel()
    {
        settingsPanelOpen = true;
        settingsPanel.SetActive(true);
    }
    public void closeSettingsPanel()
    {
        settingsPanelOpen = false;
        settingsPanel.SetActive(false);
    }
    public void playSound()
    {
        StopCoroutine(playSFX());
        StartCoroutine(playSFX());
    }

    /// <summary>
    /// Plays the preview sound for two seconds, then stops it and clears playingSound so the next
    /// slider change can play it again.
    /// </summary>
    IEnumerator playSFX()
    {
        sfxSound.Play();
        yield return new WaitForSeconds(2);
        sfxSound.Stop();
        playingSound = false;
    }
    private IEnumerator preView()
    {
        yield return new WaitForSeconds(1);
        // Each target keeps the camera's current x and z with y set to 0. Any horizontal camera
        // position set before this point is therefore preserved during the pan.
        cameraEndPos1 = new Vector3(player1Camera.transform.position.x, 0, player1Camera.transform.position.z);
        cameraEndPos2 = new Vector3(player2Camera.transform.position.x, 0, player2Camera.transform.position.z);
        previewDone = true;
    }
    /// <summary>
    /// The door targets move to the centre, and Update slides both panels there at 1000 units per
    /// second. The 1.3 s wait covers the roughly 1.05 s travel from the apart positions before
    /// LoadScene replaces the scene.
    /// </summary>
    private IEnumerator closeDoors(string lvl)
    {
        // Forces normal time so the 1.3 s wait and the door movement still progress if time had
        // been slowed or stopped.
        Time.timeScale = 1f;
        topDoorPos = new Vector3(960, 540, 0);//center
        bottomDoorPos = new Vector3(960, 540, 0);//center
        doorSound.Play();
        yield return new WaitForSeconds(1.3f);
        SceneManager.LoadScene(lvl);
    }
    IEnumerator displayThree()
    {
        three.SetActive(true);
        beep3.Play();
        yield return new WaitForSeconds(1);
        three.SetActive(false);
        StopCoroutine(displayTwo());
        StartCoroutine(displayTwo());
    }
    IEnumerator displayTwo()
    {
        two.SetActive(true);
        beep2.Play();
        yield return new WaitForSeconds(1);
        two.SetActive(false);
        StopCoroutine(displayOne());
        StartCoroutine(displayOne());
    }
    IEnumerator displayOne()
    {
        one.SetActive(true);
        beep1.Play();
        yield return new WaitForSeconds(1);
        one.SetActive(false);
        StopCoroutine(displayGo());
        StartCoroutine(displayGo());
    }
    /// <summary>
    /// Last link in the countdown chain. Only here are the players unfrozen, one second after "go"
    /// appears.
    /// </summary>
    IEnumerator displayGo()
    {
        go.SetActive(true);
        beepGo.Play();
        yield return new WaitForSeconds(1);
        go.SetActive(false);
        player1.GetComponent<player1Script>().setFreeze(false);
        player2.GetComponent<player2Script>().setFreeze(false);
    }

    // Update is called once per frame
    void Update()
    {
        //if preview done
        if(player1Camera.transform.position.y == 0 && player2Camera.transform.position.y == 0)
        {//start game

            // Reached only when both cameras sit exactly at y = 0. The exact comparison works
            // because MoveTowards returns the target itself once the remaining distance fits
            // within one step. After releaseCamera is set, this block does nothing.
            if(!releaseCamera)
            {//players not released yet

                //progress through scene
                if(Input.GetKeyDown("w"))
                {
                    // Readiness latches. Once a player is ready, nothing here sets the flag back
                    // to false.
                    if (!player1Ready)
                    {
                        player1Ready = true;
                    }
                }
                if(Input.GetKeyDown("up"))
                {
                    if (!player2Ready)
                    {
                        player2Ready = true;
                    }
                }

                // The panels are refreshed every frame from the flags, showing either the "ready
                // up" prompt or the "ready" state for each player.
                if (player1Ready)
                {
                    player1ReadyUpPanel.SetActive(false);
                    player1ReadyPanel.SetActive(true);
                }
                else if (!player1Ready)
                {
                    player1ReadyPanel.SetActive(false);
                    player1ReadyUpPanel.SetActive(true);
                }
                if (player2Ready)
                {
                    player2ReadyUpPanel.SetActive(false);
                    player2ReadyPanel.SetActive(true);
                }
                else if (!player2Ready)
                {
                    player2ReadyPanel.SetActive(false);
                    player2ReadyUpPanel.SetActive(true);
                }
                // The countdown starts and releaseCamera is set in the same frame. Because of
                // that, the check above is skipped from the next frame on and the countdown starts
                // only once.
                if (player1Ready && player2Ready)
                {//everybody is in position
                    player1ReadyPanel.SetActive(false);
                    player2ReadyPanel.SetActive(false);
                    countDown();
                    releaseCamera = true;
                }
            }
        }//end start game

        // Pans both cameras toward y = 0 at 3 units per second. For example, a cameraStartHight of
        // 15 takes 15 / 3 = 5 s after the one-second preView wait.
        if(!releaseCamera && previewDone)
        {//if already not released, run the scene
            player1Camera.transform.position = Vector3.MoveTowards(new Vector3(player1Camera.transform.position.x, player1Camera.transform.position.y, player1Camera.transform.position.z), cameraEndPos1, 3 * Time.deltaTime);
            player2Camera.transform.position = Vector3.MoveTowards(new Vector3(player2Camera.transform.position.x, player2Camera.transform.position.y, player2Camera.transform.position.z), cameraEndPos2, 3 * Time.deltaTime);
        }//if cameras haven't been released, show preview

        // The slider values are written into the Music object first and then read back, so every
        // source below gets the stored values. Music again uses the 0.1 scale.
        if(settingsPanelOpen == true)
        {//update volumes
            GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().setMusicVolume(musicSlider.value);
            GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().setSFXVolume(sfxSlider.value);
            //music
            backgroundMusic.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getMusicVolume() * 0.1f;
            
            doorSound.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beep3.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beep2.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beep1.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            beepGo.volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
            //topDoor
            if(GameObject.FindGameObjectWithTag("topDoor"))
            {
                // Iterates the arrays cached in Start. The tag check only decides whether any such
                // object still exists.
                for(int i = 0; i<topDoorSound.Length; i++)
                {
                    topDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //bottomDoor
            if(GameObject.FindGameObjectWithTag("bottomDoor"))
            {
                for(int i = 0; i<bottomDoorSound.Length; i++)
                {
                    bottomDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //rightDoor
            if(GameObject.FindGameObjectWithTag("rightDoor"))
            {
                for(int i = 0; i<rightDoorSound.Length; i++)
                {
                    rightDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //leftDoor
            if(GameObject.FindGameObjectWithTag("leftDoor"))
            {
                for(int i = 0; i<leftDoorSound.Length; i++)
                {
                    leftDoorSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
            //items w/ sounds
            if(GameObject.FindGameObjectWithTag("item"))
            {
                for(int i = 0; i<itemsWithSound.Length; i++)
                {
                    itemsWithSound[i].GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("Music").GetComponent<musicScript>().getSFXVolume();
                }
            }
        }
        
        // The preview source follows the SFX slider every frame, whether or not the settings panel
        // is open.
        sfxSound.volume = sfxSlider.value;

        // A change triggers the preview only when none is playing, but the stored value updates
        // either way. Continuous dragging therefore plays at most one preview per two seconds.
        if(sfxSlider.value != currentSFXValue)
        {
            if(!playingSound)
            {
                playSound();
                playingSound = true;
            }
            currentSFXValue = sfxSlider.value;
        }

        // The doors move toward their targets at 1000 units per second every frame, so they open
        // at scene start and close when closeDoors moves the targets.
        topDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(topDoor.GetComponent<RectTransform>().position.x, topDoor.GetComponent<RectTransform>().position.y, topDoor.GetComponent<RectTransform>().position.z), topDoorPos, 1000 * Time.deltaTime);
        bottomDoor.GetComponent<RectTransform>().position = Vector3.MoveTowards(new Vector3(bottomDoor.GetComponent<RectTransform>().position.x, bottomDoor.GetComponent<RectTransform>().position.y, bottomDoor.GetComponent<RectTransform>().position.z), bottomDoorPos, 1000 * Time.deltaTime);
    }//end update()
}

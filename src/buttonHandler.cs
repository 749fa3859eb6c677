/*
 * Handles the in-game pause, mute and exit buttons. Pausing freezes play through Time.timeScale
 * and notifies the gamecontrol object. It is refused once either win point reports game over.
 * Muting sets the global AudioListener volume. Each button's sprite is swapped to match the
 * current state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;

public class buttonHandler : MonoBehaviour
{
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


    // Start is called before the first frame update
    void Start()
    {
        gamePaused = false;
        pausedGameDisplay.enabled = false;
        // AudioListener.volume is global and persists between scenes, so the mute state is read
        // back from it instead of assumed.
        if (AudioListener.volume == 0)
        {
            gameMuted = true;
            muteButton.GetComponent<Image>().sprite = mutedButtonSprite;
        }
        else
        {
            gameMuted = false;
            muteButton.GetComponent<Image>().sprite = unmutedButtonSprite;

        }
    }



    public void exitToMenu()
    {
        // Time.timeScale is global too. Resetting it keeps the menu from loading frozen when exit
        // is pressed while paused.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Menu_2");
    }

    public void pauseGame()
    {
        // Both win points must report the game still running; otherwise pressing pause does
        // nothing.
        if (!winPoint1.GetComponent<winScript>().gameOver && !winPoint2.GetComponent<winScript>().gameOver)
        {
            if (!gamePaused)
            {

                Time.timeScale = 0f;
                gamePaused = true;
                gameControl.GetComponent<gamecontrol>().pauseGame();

                pausedGameDisplay.enabled = true;
                pausedButton.GetComponent<Image>().sprite = playButtonSprite;
            }
            else if (gamePaused)
            {
                Time.timeScale = 1f;
                gamePaused = false;
                gameControl.GetComponent<gamecontrol>().resumeGame();
                pausedGameDisplay.enabled = false;
                pausedButton.GetComponent<Image>().sprite = pausedButtonSprite;
            }
        }


    }

    public void muteGame()
    {
        if (!gameMuted)
        {

            AudioListener.volume = 0f;
            gameMuted = true;
            muteButton.GetComponent<Image>().sprite = mutedButtonSprite;
        }
        else if (gameMuted)
        {

            AudioListener.volume = 1f;
            gameMuted = false;
            muteButton.GetComponent<Image>().sprite = unmutedButtonSprite;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Once either side has won, the pause button shows its inactive sprite, reapplied every
        // frame.
        if (winPoint1.GetComponent<winScript>().gameOver || winPoint2.GetComponent<winScript>().gameOver)
        {
            pausedButton.GetComponent<Image>().sprite = pausedButtonDisactiveSprite;
        }


    }
}

/*
 * Runs a best-of-eleven match that outlives scene loads. chosen() builds an eleven-slot playlist
 * from allLevels, playNextLevel() hands those slots out in order, and the pointTo methods record
 * round wins. Update ends the match as soon as either side reaches 6 points and writes both scores
 * into the current scene's tagged labels. decideWinner settles the match by comparing points.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BestOutOf11Script : MonoBehaviour
{
    public string[] allLevels = new string[8];
    public string[] selectedLevels = new string[11];
    public GameObject player1Score;
    public GameObject player2Score;


    public int round;
    public int player1Points;
    public int player2Points;

    private bool alreadySelected;

    // Start is called before the first frame update
    void Start()
    {
        round = 0;
        player1Points = 0;
        player2Points = 0;
    }


    /// <summary>
    /// Fills slots 0 to 7 with distinct levels, redrawing until an unused one comes up, then fills
    /// slots 8 to 10 with free draws that may repeat earlier picks. The first phase needs at least
    /// eight distinct names in allLevels to finish.
    /// </summary>
    public void chosen()
    {

        // Keeps this object, and with it the playlist and scores, alive while level scenes are
        // loaded.
        DontDestroyOnLoad(transform.gameObject);
        int p = 0;
        int x = 0;
        alreadySelected = false;
        while (p < 8)
        {
            x = Random.Range(0, allLevels.Length);
            for (int y = 0; y < selectedLevels.Length; y++)
            {
                if (selectedLevels[y] == allLevels[x])
                {
                    alreadySelected = true;
                }
            }
            if (!alreadySelected)
            {
                selectedLevels[p] = allLevels[x];
                p++;
            }
            alreadySelected = false;
        }
        for (p = 0; p < 3; p++)
        {
            x = Random.Range(0, allLevels.Length);
            selectedLevels[p + 8] = allLevels[x];
        }
    }

    //return the next level to play
    public string playNextLevel()
    {
        // Returns the current slot, then advances round, so eleven calls walk the whole playlist
        // and round must stay below 11.
        return selectedLevels[round++];
    }

    public void pointToPlayer1()
    {
        player1Points++;
    }

    public void pointToPlayer2()
    {
        player2Points++;
    }

    public void decideWinner()
    {
        if (player1Points > player2Points)
        {
            GameObject.FindGameObjectWithTag("levelControl").GetComponent<levelControl>().player1Wins();
        }
        else if (player1Points < player2Points)
        {
            GameObject.FindGameObjectWithTag("levelControl").GetComponent<levelControl>().player2Wins();
        }
        else
        {
            GameObject.FindGameObjectWithTag("levelControl").GetComponent<levelControl>().playersDraw();

        }

    }


    // Update is called once per frame
    void Update()
    {

        // 6 is a majority of 11, so the match ends early. Both scores reset so the win call fires
        // only once.
        if (player1Points == 6)
        {
            GameObject.FindGameObjectWithTag("levelControl").GetComponent<levelControl>().player1Wins();
            player1Points = 0;
            player2Points = 0;

        }

        if (player2Points == 6)
        {
            GameObject.FindGameObjectWithTag("levelControl").GetComponent<levelControl>().player2Wins();
            player1Points = 0;
            player2Points = 0;

        }

        // The labels are looked up by tag every frame because each loaded scene brings its own
        // score text.
        if (GameObject.FindGameObjectWithTag("P1Score"))
        {
            player1Score = GameObject.FindGameObjectWithTag("P1Score");
            player1Score.GetComponent<Text>().text = player1Points.ToString();
        }

        if (GameObject.FindGameObjectWithTag("P2Score"))
        {
            player2Score = GameObject.FindGameObjectWithTag("P2Score");
            player2Score.GetComponent<Text>().text = player2Points.ToString();
        }


    }
}

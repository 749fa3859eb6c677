/*
 * Runs a best-of-five match that outlives scene loads. chosen() builds a five-slot playlist from
 * allLevels, playNextLevel() returns its slots in order, and the pointTo methods count round wins.
 * Update ends the match when either side reaches 3 points, resets both scores, and copies them
 * into the current scene's tagged score labels. decideWinner compares points to pick a winner or a
 * draw.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BestOutOf5Script : MonoBehaviour

{
    public string[] allLevels = new string[8];
    public string[] selectedLevels = new string[5];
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
    /// With fewer than five levels, distinct picks are impossible, so five draws are taken with
    /// repeats allowed. Otherwise the method redraws until five different levels fill the playlist.
    /// </summary>
    public void chosen()
    {

        DontDestroyOnLoad(transform.gameObject);
        int p = 0;
        int x = 0;
        alreadySelected = false;

        if (allLevels.Length < 5)
        {
            for (p = 0; p < 5; p++)
            {
                x = Random.Range(0, allLevels.Length);
                selectedLevels[p] = allLevels[x];
            }
        }
        else
        {
            while (p < 5)
            {
                x = Random.Range(0, allLevels.Length);
                // The scan covers all five slots, including those not yet filled in this call.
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
        }




    }

    //return the next level to play
    public string playNextLevel()
    {
        // Returns the current slot, then advances round. After five calls every slot has been
        // used.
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

        // 3 is a majority of 5 rounds, so reaching it ends the match. The reset stops the win call
        // from repeating on later frames.
        if (player1Points == 3)
        {
            GameObject.FindGameObjectWithTag("levelControl").GetComponent<levelControl>().player1Wins();
            player1Points = 0;
            player2Points = 0;

        }

        if (player2Points == 3)
        {
            GameObject.FindGameObjectWithTag("levelControl").GetComponent<levelControl>().player2Wins();
            player1Points = 0;
            player2Points = 0;

        }
        // The tag lookup runs every frame because the labels belong to whichever scene is loaded
        // now.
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

/*
 * Runs an open-ended match with no fixed playlist and no win threshold; chosen() only keeps it
 * alive across scene loads. Each playNextLevel() call picks a random level from allLevels that
 * differs from the one just returned. The pointTo methods count round wins, and the match ends
 * only through decideWinner, which compares points.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InfiniteScript : MonoBehaviour
{
    public string[] allLevels = new string[8];


    public GameObject player1Score;
    public GameObject player2Score;


    public string currentLevel;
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
        currentLevel = "";
    }


    public void chosen()
    {

        DontDestroyOnLoad(transform.gameObject);
    }

    //return the next level to play
    public string playNextLevel()
    {
        // With one level, the no-repeat loop below could never succeed, so that level is returned
        // directly.
        if (allLevels.Length == 1)
        {
            return allLevels[0];
        }

        int p = 0;
        p = Random.Range(0, allLevels.Length);
        // Redraws until the pick differs from currentLevel. For example, with levels A, B and C,
        // after B only A or C can come next.
        while (currentLevel == allLevels[p])
        {
            p = Random.Range(0, allLevels.Length);

        }
        currentLevel = allLevels[p];
        return allLevels[p];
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
        // The labels are found by tag each frame so the scores show in whichever scene is loaded.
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

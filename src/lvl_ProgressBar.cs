/*
 * Measures how far each of two players has climbed from their starting Y toward a win point's Y,
 * and each frame resizes that player's UI bar to match. Start records both Y values once, so the
 * players and win points must already be placed when it runs.
 */
using UnityEngine;

public class lvl_ProgressBar : MonoBehaviour
{
    // Store a reference to this players GameObject.
    public GameObject player1;
    public GameObject player2;

    public GameObject winPoint1;
    public GameObject winPoint2;

    public GameObject player1Bar;
    public GameObject player2Bar;

    public float player1BarHight;
    public float player1BarWidth;
    public float player1BarCurrentHight;
    public float player1Percentage;

    public float player2BarHight;
    public float player2BarWidth;
    public float player2BarCurrentHight;
    public float player2Percentage;

    public float player1StartY;
    public float player1EndY;

    public float player2StartY;
    public float player2EndY;

    // Use this for initialization
    void Start()
    {
        player1BarCurrentHight = 0f;
        player1EndY = winPoint1.transform.position.y;
        player1StartY = player1.transform.position.y;

        player2BarCurrentHight = 0f;
        player2EndY = winPoint2.transform.position.y;
        player2StartY = player2.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // The percentage is 0 at the start height and 100 at the win point, and nothing clamps it.
        // With start 0, end 50 and the player at 20, it gives 40.
        player1Percentage = ((player1.transform.position.y - player1StartY) / (player1EndY - player1StartY)) * 100;
        // With a full bar height of 200 and 40 percent, the bar is 80 high.
        player1BarCurrentHight = (player1BarHight * player1Percentage) / 100;

        player2Percentage = ((player2.transform.position.y - player2StartY) / (player2EndY - player2StartY))*100;
        player2BarCurrentHight = (player2BarHight * player2Percentage) / 100;

        // The width stays at the inspector value and only the height follows progress.
        player1Bar.GetComponent<RectTransform>().sizeDelta
        = new Vector2(player1BarWidth,player1BarCurrentHight);

        player2Bar.GetComponent<RectTransform>().sizeDelta
        = new Vector2(player2BarWidth, player2BarCurrentHight);
    }
}

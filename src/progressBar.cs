/*
 * Scales two bars vertically to show how far each player has climbed from its start height toward
 * its win point. Start records both heights, so the players must already be in place then; Update
 * maps each player's height to a percentage and scales its bar's Y by it.
 */
using UnityEngine;

public class progressBar : MonoBehaviour
{
    public GameObject player1, player2, winPoint1, winPoint2, player1Bar, player2Bar;
    public float player1BarScaleY, player1BarScaleX, player1BarCurrentY, player1Percentage, player2BarScaleY, player2BarScaleX, player2BarCurrentY, player2Percentage, player1StartY, player1EndY, player2StartY, player2EndY;

    // Start is called before the first frame update
    void Start()
    {
        player1BarCurrentY = 0;
        player1EndY = winPoint1.transform.position.y;
        player1StartY = player1.transform.position.y;

        player2BarCurrentY = 0;
        player2EndY = winPoint2.transform.position.y;
        player2StartY = player2.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // Example: start 0, end 10 and height 2.5 give 25%, and a scaleY of 4 then gives a bar
        // height of 1; the values are not clamped, and equal start and end heights divide by zero.
        player1Percentage = ((player1.transform.position.y - player1StartY) / (player1EndY - player1StartY)) * 100;
        player1BarCurrentY = player1BarScaleY * player1Percentage / 100;

        player2Percentage = ((player2.transform.position.y - player2StartY) / (player2EndY - player2StartY)) * 100;
        player2BarCurrentY = player2BarScaleY * player2Percentage / 100;

        player1Bar.transform.localScale = new Vector2(player1BarScaleX, player1BarCurrentY);
        player2Bar.transform.localScale = new Vector2(player2BarScaleX, player2BarCurrentY);
    }
}

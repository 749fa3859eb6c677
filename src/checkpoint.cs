/*
 * A checkpoint trigger. The first collider to enter hides it and disables its box collider. If
 * that collider is tagged Player1 or Player2, that player is frozen and gamecontrol is told they
 * reached it. Because the collider is disabled on first contact, only one player can claim each
 * checkpoint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;

public class checkpoint : MonoBehaviour

{
    public GameObject gamecontrol;
    public GameObject player1;
    public GameObject player2;

    void Start()
    {

    }

    void checkpointReached(Collider2D target)
    {
        

        if (target.tag == "Player1")
        {
            player1.GetComponent<player1Script>().setFreeze(true);
            this.gamecontrol.GetComponent<gamecontrol>().setPlayer1(true);
        }
        if (target.tag == "Player2")
        {
            player2.GetComponent<player2Script>().setFreeze(true);
            this.gamecontrol.GetComponent<gamecontrol>().setPlayer2(true);
        }

    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D target)
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        checkpointReached(target);
    }
}

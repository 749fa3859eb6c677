/*
 * A pickup that starts a three-second boost when a player's trigger enters it. It hides its own
 * sprite and collider, and during the boost it swaps the player's icon, shows speed lines, changes
 * moveSpeed and spriteChangeRate, and notifies the timer spawner. If that player already has a
 * boost, the pickup is stored as pending through powerStack and currentPlayer, and Update starts
 * it once the running boost ends. Update also keeps both speed-line effects on their players'
 * position and rotation every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lvl_BoostScript : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject boostEffect1;
    public GameObject boostEffect2;
    public GameObject timerSpawner;
    public GameObject p1DefualtIcon;
    public GameObject p2DefualtIcon;
    public GameObject p1PowerIcon;
    public GameObject p2PowerIcon;

    /// <summary>
    /// The player that the pending boost belongs to. It is read only together with powerStack.
    /// </summary>
    GameObject currentPlayer;

    Vector3 boostEffectPos1;
    Vector3 boostEffectPos2;
    AudioSource sound;
    /// <summary>
    /// True while a pending boost is stored. There is a single flag, so at most one pending boost
    /// is held, and a later deferral overwrites currentPlayer.
    /// </summary>
    bool powerStack;

    // Start is called before the first frame update
    void Start()
    {//get gameObjects when scene loads
        // Every reference is found by tag, replacing any assigned values. Each tag must exist in
        // the scene or later calls throw.
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        boostEffect1 = GameObject.FindGameObjectWithTag("speedLines1");
        boostEffect2 = GameObject.FindGameObjectWithTag("speedLines2");
        timerSpawner = GameObject.FindGameObjectWithTag("TimerSpawners");
        p1DefualtIcon = GameObject.FindGameObjectWithTag("P1DefaultIcon");
        p2DefualtIcon = GameObject.FindGameObjectWithTag("P2DefaultIcon");
        p1PowerIcon = GameObject.FindGameObjectWithTag("P1Boost");
        p2PowerIcon = GameObject.FindGameObjectWithTag("P2Boost");
        sound = GetComponent<AudioSource>();
        powerStack = false;
        currentPlayer = null;
    }//end Start()

    /// <summary>
    /// A boost lowers moveSpeed from 25 to 16, which the player scripts divide each step by, and
    /// halves spriteChangeRate for three seconds, then restores 25 and 0.1.
    /// </summary>
    IEnumerator Boost(Collider2D target)
    {
        
        // A collider with neither player tag passes through both branches and only stops the
        // sound.
        if(target.tag == "Player1")//if player 1 hits boost
        {//if player 1 doesn't have a boost
            // The boostActive flag on the player script stops overlapping pickups from applying
            // the effect twice. A second pickup is deferred instead.
            if(player1.GetComponent<player1Script>().boostActive == false)
            {
                p1DefualtIcon.GetComponent<Image>().enabled = false;
                p1PowerIcon.GetComponent<Image>().enabled = true;
                player1.GetComponent<player1Script>().boostActive = true;
                boostEffect1.GetComponent<SpriteRenderer>().enabled = true;
                target.GetComponent<player1Script>().moveSpeed = 16;
                target.GetComponent<player1Script>().spriteChangeRate = 0.05f;
                // Passes the player, the same three-second duration as the wait below, and the
                // item name.
                timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player1, 3, "carrot");
                yield return new WaitForSeconds(3);
                target.GetComponent<player1Script>().moveSpeed = 25;
                target.GetComponent<player1Script>().spriteChangeRate = 0.1f;
                boostEffect1.GetComponent<SpriteRenderer>().enabled = false;
                player1.GetComponent<player1Script>().boostActive = false;
                p1PowerIcon.GetComponent<Image>().enabled = false;
                p1DefualtIcon.GetComponent<Image>().enabled = true;
            }
            else
            {
                // The pickup is kept rather than lost. Update starts it once player 1's current
                // boost ends.
                waitForPowerUp(player1);
            }
        }//end player1

        if(target.tag == "Player2")//if player 2 hits boost
        {//if player 2 doesn't have a boost
            if(player2.GetComponent<player2Script>().boostActive == false)
            {
                p2DefualtIcon.GetComponent<Image>().enabled = false;
                p2PowerIcon.GetComponent<Image>().enabled = true;
                player2.GetComponent<player2Script>().boostActive = true;
                boostEffect2.GetComponent<SpriteRenderer>().enabled = true;
                target.GetComponent<player2Script>().moveSpeed = 16;
                target.GetComponent<player2Script>().spriteChangeRate = 0.05f;
                timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player2, 3, "carrot");
                yield return new WaitForSeconds(3);
                target.GetComponent<player2Script>().moveSpeed = 25;
                target.GetComponent<player2Script>().spriteChangeRate = 0.1f;
                boostEffect2.GetComponent<SpriteRenderer>().enabled = false;
                player2.GetComponent<player2Script>().boostActive = false;
                p2PowerIcon.GetComponent<Image>().enabled = false;
                p2DefualtIcon.GetComponent<Image>().enabled = true;
            }
            else
            {
                waitForPowerUp(player2);
            }
        }//end player2
        // Reached after the three-second boost finishes, or at once when the boost was deferred or
        // the target was not a player.
        sound.Stop();
    }//end Boost()
    /// <summary>
    /// Records that a boost is pending and for which player.
    /// </summary>
    void waitForPowerUp(GameObject p)
    {
        powerStack = true;
        if(p.tag == "Player1")
        {
            currentPlayer = player1;
        }
        else if(p.tag == "Player2")
        {
            currentPlayer = player2;
        }
    }
    void Update()
    {//boost effect will stay on the player
        boostEffectPos1 = new Vector3(player1.transform.position.x, player1.transform.position.y, player1.transform.position.z);
        boostEffectPos2 = new Vector3(player2.transform.position.x, player2.transform.position.y, player2.transform.position.z);
        boostEffect1.transform.position = boostEffectPos1;
        boostEffect2.transform.position = boostEffectPos2;
        boostEffect1.transform.eulerAngles = new Vector3(player1.transform.eulerAngles.x, player1.transform.eulerAngles.y, player1.transform.eulerAngles.z);
        boostEffect2.transform.eulerAngles = new Vector3(player2.transform.eulerAngles.x, player2.transform.eulerAngles.y, player2.transform.eulerAngles.z);
        
       
        // Checked every frame. The pending boost starts only once its player's boostActive is
        // false again, so Boost's own check then passes. powerStack is cleared in the same frame
        // so the boost starts only once.
        if((player1.GetComponent<player1Script>().boostActive == false) && powerStack == true && currentPlayer == player1)
        {
            sound.Play();
            StopCoroutine(Boost(player1.GetComponent<Collider2D>()));
            StartCoroutine(Boost(player1.GetComponent<Collider2D>()));
            powerStack = false;
        }
        else if((player2.GetComponent<player2Script>().boostActive == false) && powerStack == true && currentPlayer == player2)
        {
            sound.Play();
            StopCoroutine(Boost(player2.GetComponent<Collider2D>()));
            StartCoroutine(Boost(player2.GetComponent<Collider2D>()));
            powerStack = false;
        }
    }
    /// <summary>
    /// The sprite and collider are disabled, but the object stays active. This lets the pickup be
    /// collected only once while the Boost coroutine, which runs on this object, keeps going.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        sound.Play();
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        StopCoroutine(Boost(target));
        StartCoroutine(Boost(target));
    }
}

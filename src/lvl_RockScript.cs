using UnityEngine;
using System.Collections;

/// <summary>
/// Hazard pickup that makes the opposing player dizzy for 5 seconds with a spinning star that
/// follows them.
/// </summary>
public class lvl_RockScript : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject dizzyEffect1;
    public GameObject dizzyEffect2;
    public GameObject p1DefualtIcon;
    public GameObject p2DefualtIcon;
    public GameObject p1PowerIcon;
    public GameObject p2PowerIcon;
    public GameObject timerSpawner;

    AudioSource sound;

    // Use this for initialization
    void Start()
    {
        sound = GetComponent <AudioSource> ();
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        dizzyEffect1 = GameObject.FindGameObjectWithTag("dizzyEffect1");
        dizzyEffect2 = GameObject.FindGameObjectWithTag("dizzyEffect2");
        p1DefualtIcon = GameObject.FindGameObjectWithTag("P1DefaultIcon");
        p2DefualtIcon = GameObject.FindGameObjectWithTag("P2DefaultIcon");
        p1PowerIcon = GameObject.FindGameObjectWithTag("P1Rock");
        p2PowerIcon = GameObject.FindGameObjectWithTag("P2Rock");
        timerSpawner = GameObject.FindGameObjectWithTag("TimerSpawners");
    }

    IEnumerator Rock(Collider2D target)
    

    {
        // Touching Player1 dazes player 2, and touching Player2 dazes player 1; the hold matches
        // the 5 second countdown given to the timer.
        if (target.tag == "Player1")
        {
            p2DefualtIcon.GetComponent<UnityEngine.UI.Image>().enabled = false;  //Cause the icon for default to go away
            p2PowerIcon.GetComponent<UnityEngine.UI.Image>().enabled = true; //Cause the icon for the power up to come back
            dizzyEffect2.GetComponent<SpriteRenderer>().enabled = true;       //Cause the dizzy effect on player 2 to turn on and make a star 
            player2.GetComponent<player2Script>().concussion = true;          //Cause the shake to begin
            //timer start
            timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player2, 5.0f, "rock");
            yield return new WaitForSeconds(5.0f);                            //wait for this amount of time before going After this we will turn off the effects for both players and turn the Icons back on
            player2.GetComponent<player2Script>().concussion = false;
            dizzyEffect2.GetComponent<SpriteRenderer>().enabled = false;       //Cause the dizzy effect on player 2 to turn off 
            p2PowerIcon.GetComponent<UnityEngine.UI.Image>().enabled = false;  //Disable the icon
            p2DefualtIcon.GetComponent<UnityEngine.UI.Image>().enabled = true; //enable the defualt icon
        }
        if (target.tag == "Player2")
        {
            p1DefualtIcon.GetComponent<UnityEngine.UI.Image>().enabled = false;  //Cause the icon for default to go away
            p1PowerIcon.GetComponent<UnityEngine.UI.Image>().enabled = true; //Cause the icon for the power up to come back
            dizzyEffect1.GetComponent<SpriteRenderer>().enabled = true;       //Cause the dizzy effect on player 1 to turn on and make a star 
            player1.GetComponent<player1Script>().concussion = true;          //Cause the shake to begin
            //timer start
            timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player1, 5.0f, "rock");
            yield return new WaitForSeconds(5.0f);                            //wait for this amount of time before going After this we will turn off the effects for both players and turn the Icons back on
            player1.GetComponent<player1Script>().concussion = false;
            dizzyEffect1.GetComponent<SpriteRenderer>().enabled = false;       //Cause the dizzy effect on player 1 to turn off 
            p1PowerIcon.GetComponent<UnityEngine.UI.Image>().enabled = false;  //Disable the icon
            p1DefualtIcon.GetComponent<UnityEngine.UI.Image>().enabled = true; //enable the defualt icon
        }
        // Stops the pickup sound once the effect ends, whether or not the clip has finished.
        sound.Stop ();
    }

    // Update is called once per frame
    void Update()
    {
        // The star effects follow both players and spin every frame, even while hidden: -5 times
        // 10 gives -50 degrees per second.
        dizzyEffect1.transform.position = new Vector2(player1.transform.position.x, player1.transform.position.y);
        dizzyEffect2.transform.position = new Vector2(player2.transform.position.x, player2.transform.position.y);
        dizzyEffect1.transform.Rotate(new Vector3(0, 0, -5) * 10 * Time.deltaTime);
        dizzyEffect2.transform.Rotate(new Vector3(0, 0, -5) * 10 * Time.deltaTime);
        
    }

    /// <summary>
    /// A single hit spends the pickup; disabling the collider is what prevents a second trigger.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        sound.Play ();
        this.gameObject.GetComponent<SpriteRenderer>().sprite = null;
        this.gameObject.GetComponent<CircleCollider2D>().enabled = false;
        StopCoroutine(Rock(target));
        StartCoroutine(Rock(target));
        


    }

    
}

using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Hazard pickup that freezes the opposing player under slime for 3 seconds, then spreads the slime
/// overlay off screen.
/// </summary>
public class lvl_SlimeScript : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject slimeEffect1;
    public GameObject slimeEffect2;
    public GameObject stuckEffect1;
    public GameObject stuckEffect2;
    public GameObject p1DefualtIcon; 
    public GameObject p2DefualtIcon; 
    public GameObject p1PowerIcon;   
    public GameObject p2PowerIcon;
    public GameObject timerSpawner;
    private Vector3 stuckEffectPos1, stuckEffectPos2;
    private Vector2 slimeScale1, slimeScale2;
    private AudioSource source;
    private bool activated1; //Boolean to activate the effect on player 1
    private bool activated2; // Boolean to activate the effect on player 2

    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        source = GetComponent<AudioSource>();
        //Get the player objects 
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        //Get the effect Objects
        slimeEffect1 = GameObject.FindGameObjectWithTag("Player1SlimeEffect");
        slimeEffect2 = GameObject.FindGameObjectWithTag("Player2SlimeEffect");
        stuckEffect1 = GameObject.FindGameObjectWithTag("slimeStuck1");
        stuckEffect2 = GameObject.FindGameObjectWithTag("slimeStuck2");
        //Get the defualt icon Objects
        p1DefualtIcon = GameObject.FindGameObjectWithTag("P1DefaultIcon");
        p2DefualtIcon = GameObject.FindGameObjectWithTag("P2DefaultIcon");
        p1PowerIcon = GameObject.FindGameObjectWithTag("P1Slime");
        p2PowerIcon = GameObject.FindGameObjectWithTag("P2Slime");
        //Get the timerSpawener Object
        timerSpawner = GameObject.FindGameObjectWithTag("TimerSpawners");
        //Set the size of the effect
        slimeScale1 = new Vector2(slimeEffect1.GetComponent<RectTransform>().localScale.x, slimeEffect1.GetComponent<RectTransform>().localScale.y);
        slimeScale2 = new Vector2(slimeEffect2.GetComponent<RectTransform>().localScale.x, slimeEffect2.GetComponent<RectTransform>().localScale.y);
        //Set the Booleans to false
        activated1 = false;
        activated2 = false;
    }

    /// <summary>
    /// The freeze, the stuck sprite and the icons all undo after the same 3 seconds given to the
    /// timer, and only then does the overlay start to clear.
    /// </summary>
    IEnumerator Slime(Collider2D target)
    {
        // Touching Player1 slimes player 2; the target scale of 0.95 is what Update eases the
        // overlay toward.
        if (target.tag == "Player1")
        {
            //Disable the defualt Icon from showing up
            p2DefualtIcon.GetComponent<Image>().enabled = false;
            //Enable the powerUp Icon to show up 
            p2PowerIcon.GetComponent<Image>().enabled = true;
            //This is to move towards the middle of the players screen create the illusion that if it is covering the whole screen
            activated2 = true;
            //Set how big the effect is
            slimeScale2 = new Vector2(.95f, .95f);
            //Play the stuck Effect
            stuckEffect2.GetComponent<SpriteRenderer>().enabled = true;
            //Freeze the player by setting its movment will not happen
            player2.GetComponent<player2Script>().setFreeze(true);
            //Start the timer 
            timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player2, 3.0f, "slime");
            yield return new WaitForSeconds(3.0f);
            //After the time Unfreeze player then remove the effects and switch the icons back to defualts
            player2.GetComponent<player2Script>().setFreeze(false);
            stuckEffect2.GetComponent<SpriteRenderer>().enabled = false;
            p2PowerIcon.GetComponent<Image>().enabled = false;
            p2DefualtIcon.GetComponent<Image>().enabled = true;
        }
        // A plain if rather than else if, but one collider carries only one tag, so at most one
        // branch runs.
        if (target.tag == "Player2")
        {
            //Disable the defualt Icon from showing up
            p1DefualtIcon.GetComponent<Image>().enabled = false;
            //Enable the powerUp Icon to show up 
            p1PowerIcon.GetComponent<Image>().enabled = true;
            //This is to move towards the middle of the players screen create the illusion that if it is covering the whole screen
            activated1 = true;
            //Set how big the effect is
            slimeScale1 = new Vector2(.95f, .95f);
            //Play the stuck Effect
            stuckEffect1.GetComponent<SpriteRenderer>().enabled = true;
            //Freeze the player by setting its movment will not happen
            player1.GetComponent<player1Script>().setFreeze(true);
            //Start the timer   
            timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player1, 3.0f, "slime");
            yield return new WaitForSeconds(3.0f);
            //After the time Unfreeze player then remove the effects and switch the icons back to defualts
            player1.GetComponent<player1Script>().setFreeze(false);
            stuckEffect1.GetComponent<SpriteRenderer>().enabled = false;
            p1PowerIcon.GetComponent<Image>().enabled = false;
            p1DefualtIcon.GetComponent<Image>().enabled = true;
        }
        // StopCoroutine with a new enumerator matches no running routine, so it cancels nothing.
        StopCoroutine(removeEffect(target));
        StartCoroutine(removeEffect(target));

    }
    /// <summary>
    /// Sets the overlay growing toward 1.5 so it spreads past the screen edges, then stops the
    /// scaling after 3 seconds; the overlay is never hidden or scaled back here.
    /// </summary>
    IEnumerator removeEffect(Collider2D target)
    {
        if (target.tag == "Player1")
        {
            //Grow the slime effect so it spreads off the screen
            slimeScale2 = new Vector2(1.5f, 1.5f);
        }
        else if (target.tag == "Player2")
        {
            //Grow the slime effect so it spreads off the screen
            slimeScale1 = new Vector2(1.5f, 1.5f);
        }
        // At a lerp rate of 5 per second, 3 seconds brings the scale almost all the way to 1.5
        // before Update stops changing it.
        yield return new WaitForSeconds(3.0f);
        if (target.tag == "Player1")
        {
            activated2 = false;
        }
        else if (target.tag == "Player2")
        {
            activated1 = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (activated1)
        {
            //Smooth the scaling to make it look more refined and not jerk looking
            slimeEffect1.GetComponent<RectTransform>().localScale = Vector2.Lerp(new Vector2(slimeEffect1.GetComponent<RectTransform>().localScale.x, slimeEffect1.GetComponent<RectTransform>().localScale.y), slimeScale1, 5f * Time.deltaTime);
        }
        if (activated2)
        {
            //Smooth the scaling to make it look more refined and not jerk looking
            slimeEffect2.GetComponent<RectTransform>().localScale = Vector2.Lerp(new Vector2(slimeEffect2.GetComponent<RectTransform>().localScale.x, slimeEffect2.GetComponent<RectTransform>().localScale.y), slimeScale2, 5f * Time.deltaTime);
        }
        // The stuck sprites follow both players every frame, including z, whether or not they are
        // shown.
        stuckEffect1.transform.position = new Vector3(player1.transform.position.x, player1.transform.position.y, player1.transform.position.z);
        stuckEffect2.transform.position = new Vector3(player2.transform.position.x, player2.transform.position.y, player2.transform.position.z);
    }

    /// <summary>
    /// The first contact spends the pickup: the sprite is cleared and the collider disabled, while
    /// the object stays alive so Slime can finish.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        source.Play();
        //Set the sprite to null to make it disapear on hit
        this.gameObject.GetComponent<SpriteRenderer>().sprite = null;
        //Disable the circle collider2D so it will not hit again
        this.gameObject.GetComponent<CircleCollider2D>().enabled = false;
        StopCoroutine(Slime(target));
        StartCoroutine(Slime(target));
    }

    
}

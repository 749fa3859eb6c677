using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Hazard pickup that splats the opposing player's half of the screen: touching Player1 hits player
/// 2's screen, and touching Player2 hits player 1's.
/// </summary>
public class lvl_DirtScript : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject splatEffect1;
    public GameObject splatEffect2;
    public GameObject timerSpawner;
    public GameObject p1DefualtIcon; 
    public GameObject p2DefualtIcon; 
    public GameObject p1PowerIcon;   
    public GameObject p2PowerIcon;
    private Vector2 splatScale1;
    private Vector2 splatScale2;
    private Vector2 splatPos1;
    private Vector2 splatPos2;
    private AudioSource source;
    private bool activated1; //Boolean to activate the effect on player 1
    private bool activated2; // Boolean to activate the effect on player 2

    void Awake()
    {
       
    }
    // Use this for initialization
    void Start()
    {
        // Start overwrites every inspector-assigned reference with a tag lookup, so each tag must
        // exist in the scene or the later GetComponent calls fail on a null object.
        source = GetComponent<AudioSource>();
        //Get the player objects 
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        //Get the effect Objects
        splatEffect1 = GameObject.FindGameObjectWithTag("Player1SplatEffect");
        splatEffect2 = GameObject.FindGameObjectWithTag("Player2SplatEffect");
        //Get the timerSpawener Object
        timerSpawner = GameObject.FindGameObjectWithTag("TimerSpawners");
        //Get the Power Icons
        p1DefualtIcon = GameObject.FindGameObjectWithTag("P1DefaultIcon");
        p2DefualtIcon = GameObject.FindGameObjectWithTag("P2DefaultIcon");
        p1PowerIcon = GameObject.FindGameObjectWithTag("P1Dirt");
        p2PowerIcon = GameObject.FindGameObjectWithTag("P2Dirt");
        //Set the starting position of the effect (this will be used in the moveTowards method
        splatPos1 = new Vector2(splatEffect1.GetComponent<RectTransform>().position.x, splatEffect1.GetComponent<RectTransform>().position.y);
        //Set the size of the effect
        splatScale1 = new Vector2(splatEffect1.GetComponent<RectTransform>().localScale.x, splatEffect1.GetComponent<RectTransform>().localScale.y);
        //Set the starting position of the effect (this will be used in the moveTowards method
        splatPos2 = new Vector2(splatEffect2.GetComponent<RectTransform>().position.x, splatEffect2.GetComponent<RectTransform>().position.y);
        //Set the size of the effect
        splatScale2 = new Vector2(splatEffect2.GetComponent<RectTransform>().localScale.x, splatEffect2.GetComponent<RectTransform>().localScale.y);
        //Set the Booleans to false
        activated1 = false;
        activated2 = false;
    }

    /// <summary>
    /// Order matters: the effect is enabled and its target scale set before the timer starts, and
    /// removal begins only after a 3 second hold, so the splat stays on screen while the 5 second
    /// countdown runs.
    /// </summary>
    IEnumerator Dirt(Collider2D target)
    {
        // The collider that touched the pickup picks the victim, which is always the other player;
        // any other tag changes nothing here but still starts the removal.
        if (target.tag == "Player1")
        {
            //Disable the defualt Icon from showing up
            p2DefualtIcon.GetComponent<Image>().enabled = false;
            //Enable the powerUp Icon to show up 
            p2PowerIcon.GetComponent<Image>().enabled = true;
            //This is to move towards the middle of the players screen create the illusion that if it is covering the whole screen
            activated2 = true;
            //Play the Effect
            splatEffect2.GetComponent<Image>().enabled = true;
            //Set how big the effect is
            splatScale2 = new Vector2(.9f, .9f);
            //Start the timer 
            timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player2, 5.0f, "dirt");
        }
        else if (target.tag == "Player2")
        {
            //This is to move towards the middle of the players screen create the illusion that if it is covering the whole screen
            activated1 = true;
            //Play the Effect
            splatEffect1.GetComponent<Image>().enabled = true;
            //Set how big the effect is
            splatScale1 = new Vector2(.9f, .9f);
            //Disable the defualt Icon from showing up
            p1DefualtIcon.GetComponent<Image>().enabled = false;
            //Enable the powerUp Icon to show up 
            p1PowerIcon.GetComponent<Image>().enabled = true;
            //Start the timer 
            timerSpawner.GetComponent<lvl_TimerSpawner>().itemHit(player1, 5.0f, "dirt");
        }
        yield return new WaitForSeconds(3.0f);
        // StopCoroutine with a freshly built enumerator matches no running routine, so this does
        // not cancel an earlier removal.
        StopCoroutine(removeEffect(target));
        StartCoroutine(removeEffect(target));

    }
    /// <summary>
    /// Slides the splat 955 units down over 3 seconds, then hides it and snaps it back up by 955 so
    /// the next hit starts from the same place.
    /// </summary>
    IEnumerator removeEffect(Collider2D target)
    {
        if (target.tag == "Player1")
        {
            //This is to move the effect off the screen by 955 units off the screen
            splatPos2 = new Vector2(splatEffect2.GetComponent<RectTransform>().position.x, splatEffect2.GetComponent<RectTransform>().position.y - 955f);
        }
        else if (target.tag == "Player2")
        {
            //This is to move the effect off the screen by 955 units off the screen
            splatPos1 = new Vector2(splatEffect1.GetComponent<RectTransform>().position.x, splatEffect1.GetComponent<RectTransform>().position.y - 955f);
        }
        // At 500 units per second the 955 unit slide takes about 1.9 seconds, so the 3 second wait
        // lets it finish before the reset.
        yield return new WaitForSeconds(3.0f);       
        if (target.tag == "Player1")
        {
            //Disable the powerUp Icon from showing up
            p2PowerIcon.GetComponent<Image>().enabled = false;
            //Enable the defualt Icon to show up 
            p2DefualtIcon.GetComponent<Image>().enabled = true;
            //Disable the Effect 
            splatEffect2.GetComponent<Image>().enabled = false;
            //Set the size of the effect to 0
            splatScale2 = new Vector2(0, 0);
            //Reset the Play so it will not look funny when fliped back on
            splatEffect2.GetComponent<RectTransform>().localScale = new Vector2(0, 0);
            //Then set the position to a 955 after scale was sent to 0
            splatPos2 = new Vector2(splatEffect2.GetComponent<RectTransform>().position.x, splatEffect2.GetComponent<RectTransform>().position.y + 955f);
            //Set the position to regging on pace with the players screen
            splatEffect2.GetComponent<RectTransform>().position = new Vector2(splatEffect2.GetComponent<RectTransform>().position.x, splatEffect2.GetComponent<RectTransform>().position.y + 955f);
            // Cleared last so Update stops steering the effect only after position and scale are
            // reset; cleared earlier, Update would stop before the snap back.
            activated2 = false;
        }
        else if (target.tag == "Player2")
        {
            //Disable the powerUp Icon from showing up
            p1PowerIcon.GetComponent<Image>().enabled = false;
            //Enable the defualt Icon to show up 
            p1DefualtIcon.GetComponent<Image>().enabled = true;
            //Disable the Effect 
            splatEffect1.GetComponent<Image>().enabled = false;
            //Set the size of the effect to 0
            splatScale1 = new Vector2(0, 0);
            //Reset the Play so it will not look funny when fliped back on
            splatEffect1.GetComponent<RectTransform>().localScale = new Vector2(0, 0);
            //Then set the position to a 955 after scale was sent to 0
            splatPos1 = new Vector2(splatEffect1.GetComponent<RectTransform>().position.x, splatEffect1.GetComponent<RectTransform>().position.y + 955f);
            //Set the position to regging on pace with the players screen
            splatEffect1.GetComponent<RectTransform>().position = new Vector2(splatEffect1.GetComponent<RectTransform>().position.x, splatEffect1.GetComponent<RectTransform>().position.y + 955f);
            activated1 = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // While active, position moves toward the splatPos at 500 units per second and scale eases
        // toward splatScale by 5 times deltaTime per frame; at 60 fps that is about 8 units and
        // about 8 percent of the remaining gap.
        if (activated1)
        {
            //Move the effect to be onplace with the players screen
            splatEffect1.GetComponent<RectTransform>().position = Vector2.MoveTowards(new Vector2(splatEffect1.GetComponent<RectTransform>().position.x, splatEffect1.GetComponent<RectTransform>().position.y), splatPos1, 500f * Time.deltaTime);
            //Smooth the scaling to make it look more refined and not jerk looking
            splatEffect1.GetComponent<RectTransform>().localScale = Vector2.Lerp(new Vector2(splatEffect1.GetComponent<RectTransform>().localScale.x, splatEffect1.GetComponent<RectTransform>().localScale.y), splatScale1, 5f * Time.deltaTime);
            
        }
        if (activated2)
        {
            //Move the effect to be onplace with the players screen
            splatEffect2.GetComponent<RectTransform>().position = Vector2.MoveTowards(new Vector2(splatEffect2.GetComponent<RectTransform>().position.x, splatEffect2.GetComponent<RectTransform>().position.y), splatPos2, 500f * Time.deltaTime);
            //Smooth the scaling to make it look more refined and not jerk looking
            splatEffect2.GetComponent<RectTransform>().localScale = Vector2.Lerp(new Vector2(splatEffect2.GetComponent<RectTransform>().localScale.x, splatEffect2.GetComponent<RectTransform>().localScale.y), splatScale2, 5f * Time.deltaTime);
           
        }
    }

    /// <summary>
    /// The pickup is spent on its first contact: the sprite is cleared and the collider disabled,
    /// but the object stays alive so its coroutines and audio keep running.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        source.Play();
        //Set the sprite to null to make it disapear on hit
        this.gameObject.GetComponent<SpriteRenderer>().sprite = null;
        //Disable the circle collider2D so it will not hit again
        this.gameObject.GetComponent<CircleCollider2D>().enabled = false;

        // StopCoroutine with a new enumerator does not stop a running Dirt routine; the disabled
        // collider is what prevents a second hit.
        StopCoroutine(Dirt(target));
        StartCoroutine(Dirt(target));
        
    }

}

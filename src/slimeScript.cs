/*
 * A pickup that reacts to any 2D trigger contact. It plays its sound, hides its own sprite and
 * disables its circle collider so it cannot trigger again. It then runs a coroutine that applies a
 * timed effect to the opponent of whichever tagged player touched it. Update animates from shared
 * fields each frame: the slime effect's scale eases toward slimeScale, which the coroutines set to
 * 0.94 and later 1.3, and each stuck effect drifts toward its player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class slimeScript : MonoBehaviour
{
    //Object declarations
    [SerializeField] public GameObject player1;
    [SerializeField] public GameObject player2;
    [SerializeField] public GameObject slimeEffect;
    [SerializeField] public GameObject stuckEffect1;
    [SerializeField] public GameObject stuckEffect2;
    [SerializeField] public GameObject p1DefualtIcon;
    [SerializeField] public GameObject p2DefualtIcon;
    [SerializeField] public GameObject p1PowerIcon;
    [SerializeField] public GameObject p2PowerIcon;
    [SerializeField] public GameObject timerSpawner;

    //Variable declarations
    public Vector3 stuckEffectPos1;
    public Vector3 stuckEffectPos2;
    /// <summary>
    /// Target scale for slimeEffect; Update eases toward it, so assigning this field animates the
    /// scale instead of snapping it.
    /// </summary>
    public Vector3 slimeScale;

    //Audio declarations
    AudioSource source;

    //sets the slimescale to the effect's current scale
    private void Awake()
    {
        // Copying the starting scale means Update's lerp has nothing to move toward until a hit
        // changes the target.
        slimeScale = new Vector3(slimeEffect.transform.localScale.x, slimeEffect.transform.localScale.y, slimeEffect.transform.localScale.z);
    }


    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }


    //when item is hit change its scale
    IEnumerator Slime(Collider2D target)
    {
        //show effect
        slimeEffect.GetComponent<SpriteRenderer>().enabled = true;
        // Only x and y shrink; z keeps its current value, so the lerp never changes depth.
        slimeScale = new Vector3(0.94f, 0.94f, slimeEffect.transform.localScale.z);


        //if player1 is hit
        if (target.tag == "Player1")
        {
            // A touch by Player1 affects player2, not player1: power icon shown, stuck effect
            // shown, moveSpeed 10000 for three seconds, then a fixed 25 rather than the earlier
            // value.
            p2DefualtIcon.SetActive(false);
            p2PowerIcon.SetActive(true);
            stuckEffect2.GetComponent<SpriteRenderer>().enabled = true;
            player2.GetComponent<player2Script>().moveSpeed = 10000;
            // Passes the affected player, 5f and the label "slime"; what timerSpawnerScript does
            // with them is outside this class.
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player2, 5f, "slime");


            // The restore lines below run only if this object stays active through the wait, since
            // deactivating a GameObject stops its coroutines.
            yield return new WaitForSeconds(3f);


            player2.GetComponent<player2Script>().moveSpeed = 25;
            stuckEffect2.GetComponent<SpriteRenderer>().enabled = false;
            p2PowerIcon.SetActive(false);
            p2DefualtIcon.SetActive(true);
        }

        //if player2 is hit 
        if (target.tag == "Player2")
        {
            p1DefualtIcon.SetActive(false);
            p1PowerIcon.SetActive(true);
            stuckEffect1.GetComponent<SpriteRenderer>().enabled = true;
            player1.GetComponent<player1Script>().moveSpeed = 10000;
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player1, 5f, "slime");


            yield return new WaitForSeconds(3f);


            player1.GetComponent<player1Script>().moveSpeed = 25;
            stuckEffect1.GetComponent<SpriteRenderer>().enabled = false;
            p1PowerIcon.SetActive(false);
            p1DefualtIcon.SetActive(true);
        }

        // Also reached at once when the collider has neither tag, so only the grow-and-hide visual
        // runs.
        StopCoroutine(removeEffect());
        StartCoroutine(removeEffect());
    }


    //gets rid of effect
    IEnumerator removeEffect()
    {
        slimeScale = new Vector3(1.3f, 1.3f, slimeEffect.transform.localScale.z);


        yield return new WaitForSeconds(3f);
        slimeEffect.GetComponent<SpriteRenderer>().enabled = false;
    }


    // Update is called once per frame
    void Update()
    {
        // Lerp with t = 5 * deltaTime: at 60 fps t is about 0.083, so from 1.0 toward 0.94 the
        // first frame gives about 0.995. t is clamped to 1, so frames longer than 0.2 s jump
        // straight to the target.
        slimeEffect.transform.localScale = Vector3.Lerp(new Vector3(slimeEffect.transform.localScale.x, slimeEffect.transform.localScale.y, slimeEffect.transform.localScale.z), slimeScale, 5 * Time.deltaTime);
        stuckEffectPos1 = new Vector3(player1.transform.position.x, player1.transform.position.y, player1.transform.position.z);
        stuckEffectPos2 = new Vector3(player2.transform.position.x, player2.transform.position.y, player2.transform.position.z);
        // MoveTowards moves at most 1 unit per second and never overshoots, so the effects lag
        // behind fast players.
        stuckEffect1.transform.position = Vector3.MoveTowards(new Vector3(stuckEffect1.transform.position.x, stuckEffect1.transform.position.y, stuckEffect1.transform.position.z), stuckEffectPos1, 1 * Time.deltaTime);
        stuckEffect2.transform.position = Vector3.MoveTowards(new Vector3(stuckEffect2.transform.position.x, stuckEffect2.transform.position.y, stuckEffect2.transform.position.z), stuckEffectPos2, 1 * Time.deltaTime);
    }


    //when one of the players collides, remove this asset and freeze the player
    private void OnTriggerEnter2D(Collider2D target)
    {
        //play audio
        source.Play();

        // The object stays alive for the coroutines and audio; only its sprite and collider are
        // turned off.
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        StopCoroutine(Slime(target));
        StartCoroutine(Slime(target));
    }
}

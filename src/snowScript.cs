/*
 * A pickup that, on any 2D trigger contact, plays its sound, hides its own sprite and disables its
 * circle collider, then runs a coroutine that slows the opponent of whichever tagged player
 * touched it. The snow effect is shown, and Update eases its scale toward snowScale. The coroutine
 * sets that scale to 0.94 while the effect applies, and later to 1.5 before hiding the effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class snowScript : MonoBehaviour
{
    //Object declarations
    [SerializeField] public GameObject player1;
    [SerializeField] public GameObject player2;
    [SerializeField] public GameObject snowEffect;
    [SerializeField] public GameObject timerSpawner;
    [SerializeField] public GameObject p1DefualtIcon;
    [SerializeField] public GameObject p2DefualtIcon;
    [SerializeField] public GameObject p1PowerIcon;
    [SerializeField] public GameObject p2PowerIcon;

    //Variable declarations
    public Vector3 snowScale;

    //Audio declarations
    AudioSource source;

    //sets the snowScale to the effect's current scale
    private void Awake()
    {
        // Starts equal to the current scale so nothing animates before a hit.
        snowScale = new Vector3(snowEffect.transform.localScale.x, snowEffect.transform.localScale.y, snowEffect.transform.localScale.z);
    }


    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }


    //when item is hit change its scale
    IEnumerator Snow(Collider2D target)
    {
        //show snow effect
        snowEffect.GetComponent<SpriteRenderer>().enabled = true;
        snowScale = new Vector3(0.94f, 0.94f, snowEffect.transform.localScale.z);


        //if player1 is hit
        if (target.tag == "Player1")
        {
            // A Player1 touch affects player2: moveSpeed 50 and spriteChangeRate 0.2 for three
            // seconds, then fixed values 25 and 0.1, which replace whatever was set before.
            p2DefualtIcon.SetActive(false);
            p2PowerIcon.SetActive(true);
            player2.GetComponent<player2Script>().moveSpeed = 50;
            player2.GetComponent<player2Script>().spriteChangeRate = 0.2f;
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player2, 5f, "snow");


            // If this object is deactivated during the wait, the coroutine stops and the values
            // above are never restored.
            yield return new WaitForSeconds(3f);


            player2.GetComponent<player2Script>().moveSpeed = 25;
            player2.GetComponent<player2Script>().spriteChangeRate = 0.1f;
            p2PowerIcon.SetActive(false);
            p2DefualtIcon.SetActive(true);
        }

        //if player2 is hit 
        if (target.tag == "Player2")
        {
            p1DefualtIcon.SetActive(false);
            p1PowerIcon.SetActive(true);
            player1.GetComponent<player1Script>().moveSpeed = 50;
            player1.GetComponent<player1Script>().spriteChangeRate = 0.2f;
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player1, 5f, "snow");


            yield return new WaitForSeconds(3f);


            player1.GetComponent<player1Script>().moveSpeed = 25;
            player1.GetComponent<player1Script>().spriteChangeRate = 0.1f;
            p1PowerIcon.SetActive(false);
            p1DefualtIcon.SetActive(true);
        }

        // Runs after either branch, or immediately for a collider with neither tag.
        StopCoroutine(removeEffect());
        StartCoroutine(removeEffect());
    }


    //gets rid of effect
    IEnumerator removeEffect()
    {
        // The effect expands toward 1.5 for three seconds, then its sprite is disabled at whatever
        // scale the lerp has reached.
        snowScale = new Vector3(1.5f, 1.5f, snowEffect.transform.localScale.z);


        yield return new WaitForSeconds(3f);
        snowEffect.GetComponent<SpriteRenderer>().enabled = false;
    }


    // Update is called once per frame
    void Update()
    {
        // Same easing as the slime pickup: t = 5 * deltaTime, about 0.083 at 60 fps, clamped to 1
        // on long frames.
        snowEffect.transform.localScale = Vector3.Lerp(new Vector3(snowEffect.transform.localScale.x, snowEffect.transform.localScale.y, snowEffect.transform.localScale.z), snowScale, 5 * Time.deltaTime);
    }


    //when one of the players collides, remove this asset and slow the player
    private void OnTriggerEnter2D(Collider2D target)
    {
        //play audio
        source.Play();


        // Only the sprite and collider are disabled; the object remains so its coroutines and
        // audio keep running.
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        StopCoroutine(Snow(target));
        StartCoroutine(Snow(target));
    }
}

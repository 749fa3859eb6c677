/*
 * Turns a pickup into a confusion hit on the opponent of whichever player touches it.
 * OnTriggerEnter2D plays the sound, hides the rock and disables its collider, then runs the Rock
 * coroutine. That coroutine swaps the opponent's icons, shows its dizzy effect, sets its
 * concussion flag and reports to timerSpawnerScript, then undoes all of it after five seconds.
 * Update keeps both dizzy effects trailing and spinning around their players.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rockScript : MonoBehaviour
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

    public Vector3 dizzyEffectPos1;
    public Vector3 dizzyEffectPos2;

    public AudioSource sound;

    private void Start()
    {
        sound = GetComponent<AudioSource>();
    }

    IEnumerator Rock(Collider2D target)
    {
        // A Player1 touch affects player2, and a Player2 touch affects player1.
        if (target.tag == "Player1")
        {
            p2DefualtIcon.SetActive(false);
            p2PowerIcon.SetActive(true);
            dizzyEffect2.GetComponent<SpriteRenderer>().enabled = true;
            player2.GetComponent<player2Script>().concussion = true;
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player2, 8.5f, "rock");
            yield return new WaitForSeconds(5);
            player2.GetComponent<player2Script>().concussion = false;
            dizzyEffect2.GetComponent<SpriteRenderer>().enabled = false;
            p2PowerIcon.SetActive(false);
            p2DefualtIcon.SetActive(true);
        }
        if (target.tag == "Player2")
        {
            p1DefualtIcon.SetActive(false);
            p1PowerIcon.SetActive(true);
            dizzyEffect1.GetComponent<SpriteRenderer>().enabled = true;
            player1.GetComponent<player1Script>().concussion = true;
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player1, 8.5f, "rock");
            yield return new WaitForSeconds(5);
            player1.GetComponent<player1Script>().concussion = false;
            dizzyEffect1.GetComponent<SpriteRenderer>().enabled = false;
            p1PowerIcon.SetActive(false);
            p1DefualtIcon.SetActive(true);
        }
        // Reached after the wait for a player tag; for any other tag no branch runs, and the sound
        // stops in the same frame it started.
        sound.Stop();
    }

    private void Update()
    {
        dizzyEffectPos1 = new Vector3(player1.transform.position.x, player1.transform.position.y, player1.transform.position.z);
        dizzyEffectPos2 = new Vector3(player2.transform.position.x, player2.transform.position.y, player2.transform.position.z);

        // MoveTowards at 1 unit per second lets the effect lag behind a moving player rather than
        // snap to it.
        dizzyEffect1.transform.position = Vector3.MoveTowards(new Vector3(dizzyEffect1.transform.position.x, dizzyEffect1.transform.position.y, dizzyEffect1.transform.position.z), dizzyEffectPos1, 1 * Time.deltaTime);
        dizzyEffect2.transform.position = Vector3.MoveTowards(new Vector3(dizzyEffect2.transform.position.x, dizzyEffect2.transform.position.y, dizzyEffect2.transform.position.z), dizzyEffectPos2, 1 * Time.deltaTime);

        // Spins each effect clockwise at 50 degrees per second (-5 times 10).
        dizzyEffect1.transform.Rotate(new Vector3(0, 0, -5) * (10 * Time.deltaTime));
        dizzyEffect2.transform.Rotate(new Vector3(0, 0, -5) * (10 * Time.deltaTime));
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        sound.Play();
        // Hiding the sprite and collider instead of deactivating the object keeps Update and the
        // coroutine running, since Unity stops coroutines on inactive objects; the disabled
        // collider also blocks later triggers.
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        StopCoroutine(Rock(target));
        StartCoroutine(Rock(target));
    }
}

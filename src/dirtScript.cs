/*
 * A one-shot pickup: when something enters its trigger it plays a sound, hides its own sprite and
 * collider, and starts a splat effect on the other player. Dirt shows the splat, swaps that
 * player's icon and reports the hit to the timer spawner, then hands off to removeEffect.
 * removeEffect slides the splat away and restores the icon. Update continuously eases the splat
 * toward the splatPos and splatScale targets that those coroutines set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dirtScript : MonoBehaviour {
    public GameObject player1, player2, splatEffect, timerSpawner, p1DefualtIcon, p2DefualtIcon, p1PowerIcon, p2PowerIcon;
    public Vector3 splatScale, splatPos;
    AudioSource source;

    private void Awake(){
        // Starting from the splat's current position and scale keeps Update from moving it until a
        // pickup sets new targets.
        splatPos = new Vector3(splatEffect.transform.position.x, splatEffect.transform.position.y, splatEffect.transform.position.z);
        splatScale = new Vector3(splatEffect.transform.localScale.x, splatEffect.transform.localScale.y, splatEffect.transform.localScale.z);
    }

    // Start is called before the first frame update
    void Start() {
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// A collider tagged Player1 penalises player2 for 10 seconds, and Player2 penalises player1;
    /// any other tag still shows and clears the splat but changes no icons.
    /// </summary>
    IEnumerator Dirt(Collider2D target) {
        splatEffect.GetComponent<SpriteRenderer>().enabled = true;
        splatScale = new Vector3(0.9f, 0.9f, splatEffect.transform.localScale.z);
        if (target.tag == "Player1") {
            p2DefualtIcon.SetActive(false);
            p2PowerIcon.SetActive(true);
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player2, 10f, "dirt");
        }
        else if (target.tag == "Player2") {
            p1DefualtIcon.SetActive(false);
            p1PowerIcon.SetActive(true);
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player1, 10f, "dirt");
        }

        yield return new WaitForSeconds(3f);
        
        StopCoroutine(removeEffect(target));
        StartCoroutine(removeEffect(target));
    }

    IEnumerator removeEffect(Collider2D target) {
        
        // At Update's 3 units per second, this 9-unit drop takes 3 seconds, matching the wait
        // below, so the splat has slid off before its sprite is hidden.
        splatPos = new Vector3(splatEffect.transform.position.x, splatEffect.transform.position.y - 9, splatEffect.transform.position.z);

        yield return new WaitForSeconds(3f);

        if (target.tag == "Player1") {
            p2PowerIcon.SetActive(false);
            p2DefualtIcon.SetActive(true);
        }
        else if (target.tag == "Player2") {
            p1PowerIcon.SetActive(false);
            p1DefualtIcon.SetActive(true);
        }

        splatEffect.GetComponent<SpriteRenderer>().enabled = false;
    }

    // Update is called once per frame
    void Update() {
        splatEffect.transform.position = Vector3.MoveTowards(new Vector3(splatEffect.transform.position.x, splatEffect.transform.position.y, splatEffect.transform.position.z), splatPos, 3 * Time.deltaTime);
        // Position moves at a fixed 3 units per second, while scale closes a 5*deltaTime share of
        // the remaining gap each frame, about 8% at 60 fps.
        splatEffect.transform.localScale = Vector3.Lerp(new Vector3(splatEffect.transform.localScale.x, splatEffect.transform.localScale.y, splatEffect.transform.localScale.z), splatScale, 5 * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D target) {
        source.Play();
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        // With the collider disabled, the pickup fires only once.
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        
        StopCoroutine(Dirt(target));
        StartCoroutine(Dirt(target));
    }
}

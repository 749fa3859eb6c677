/*
 * A speed pickup. When a collider enters its trigger, it plays its sound, hides itself, disables
 * its collider and runs Boost for whoever touched it. Boost swaps that player's HUD icon, shows
 * their boost effect and sets moveSpeed to 16 and spriteChangeRate to .05 for three seconds. It
 * then restores 25 and .1 and the default icon. Update keeps each boost effect drifting toward its
 * player and matching its rotation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using System.Collections;


public class boostScript : MonoBehaviour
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

    public Vector3 boostEffectPos1;
    public Vector3 boostEffectPos2;
    public  AudioSource sound;


    // Start is called before the first frame update
    void Start()
    {
        // This audio is played on pickup and stopped once Boost finishes.
        sound = GetComponent<AudioSource >();
    }

    /// <summary>
    /// Branches on the tag. A collider tagged neither Player1 nor Player2 skips both blocks, so the
    /// sound is stopped at once.
    /// </summary>
    IEnumerator Boost(Collider2D target)
    {
        if (target.tag == "Player1")
        {
            p1DefualtIcon.SetActive(false);
            p1PowerIcon.SetActive(true);
            boostEffect1.GetComponent<SpriteRenderer>().enabled = true;
            target.GetComponent<player1Script>().moveSpeed =16;
            target.GetComponent<player1Script>().spriteChangeRate = .05f;
            // Reports the pickup to the timer spawner, passing the player, 5 and "carrot".
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player1,5,"carrot");
            // Resumes three seconds later in scaled time, so setting Time.timeScale to 0 for a
            // pause stretches the wait.
            yield return new WaitForSeconds(3);
            target.GetComponent<player1Script>().moveSpeed = 25;
            target.GetComponent<player1Script>().spriteChangeRate = .1f;
            boostEffect1.GetComponent<SpriteRenderer>().enabled = false;
            p1PowerIcon.SetActive(false);
            p1DefualtIcon.SetActive(true);
        }
        if (target.tag == "Player2")
        {
            p2DefualtIcon.SetActive(false);
            p2PowerIcon.SetActive(true);
            boostEffect2.GetComponent<SpriteRenderer>().enabled = true;
            target.GetComponent<player2Script>().moveSpeed = 16;
            target.GetComponent<player2Script>().spriteChangeRate = .05f;
            timerSpawner.GetComponent<timerSpawnerScript>().itemHit(player2,5,"carrot");
            yield return new WaitForSeconds(3);
            target.GetComponent<player2Script>().moveSpeed = 25;
            target.GetComponent<player2Script>().spriteChangeRate = .1f;
            boostEffect2.GetComponent<SpriteRenderer>().enabled = false;
            p2PowerIcon.SetActive(false);
            p2DefualtIcon.SetActive(true);
        }
        sound.Stop();

    }

    // Update is called once per frame
    void Update()
    {
        boostEffectPos1 = new Vector3(player1.transform.position.x, player1.transform.position.y, player1.transform.position.z);
        boostEffectPos2 = new Vector3(player2.transform.position.x, player2.transform.position.y, player2.transform.position.z);
        // MoveTowards shifts the effect at most 1 unit per second, so it trails a faster player
        // and catches up when they slow.
        boostEffect1.transform.position = Vector3.MoveTowards(new Vector3(boostEffect1.transform.position.x,boostEffect1.transform.position.y, boostEffect1.transform.position.z), boostEffectPos1, 1 * Time.deltaTime);
        boostEffect2.transform.position = Vector3.MoveTowards(new Vector3(boostEffect2.transform.position.x, boostEffect2.transform.position.y, boostEffect2.transform.position.z), boostEffectPos2, 1 * Time.deltaTime);

        // Rotation is copied directly rather than eased, unlike position.
        boostEffect1.transform.eulerAngles = new Vector3(player1.transform.eulerAngles.x, player1.transform.eulerAngles.y, player1.transform.eulerAngles.z);

        boostEffect2.transform.eulerAngles = new Vector3(player2.transform.eulerAngles.x, player2.transform.eulerAngles.y, player2.transform.eulerAngles.z);

    }

    void OnTriggerEnter2D(Collider2D target)
    {
        sound.Play();
        // Clearing the sprite and disabling the collider make the pickup vanish and block further
        // triggers, while the object stays alive to run the coroutine.
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        StopCoroutine(Boost(target));
        StartCoroutine(Boost(target));

    }


}

/*
 * Runs a one-use snow pickup that slows the opponent of whoever touches it. On trigger entry it
 * plays a sound, hides its sprite and disables its collider, then starts Snow. Snow changes the
 * other player's movement and HUD icon for 3 seconds and asks lvl_TimerSpawner for a 3-second snow
 * timer. Snow and removeEffect set a target scale and an activated flag for that side. While the
 * flag is set, Update eases that side's snow overlay toward the target: first 0.95 for 3 seconds,
 * then 1.5 for 3 more.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class lvl_SnowScript : MonoBehaviour {
	public GameObject player1;
	public GameObject player2;
	public GameObject snowEffect1;
	public GameObject snowEffect2;
	public GameObject timerSpawner;
	public GameObject p1DefualtIcon;
	public GameObject p2DefualtIcon;
	public GameObject p1PowerIcon;
	public GameObject p2PowerIcon;
	/// <summary>
	/// Target localScale that Update eases snowEffect1 toward; Start seeds it with the overlay's
	/// current scale, and Snow and removeEffect overwrite it later.
	/// </summary>
	private Vector2 snowScale1;
	private Vector2 snowScale2;
	private AudioSource source;
	/// <summary>
	/// While true, Update keeps easing snowEffect1. removeEffect clears it 3 seconds after it
	/// starts, and the overlay keeps whatever scale it had reached at that moment.
	/// </summary>
	private bool activated1;
	private bool activated2;

	void Awake() {
		
	}
	// Use this for initialization
	void Start () {
		source = GetComponent <AudioSource> ();
		player1 = GameObject.FindGameObjectWithTag ("Player1");
		player2 = GameObject.FindGameObjectWithTag ("Player2");
		snowEffect1 = GameObject.FindGameObjectWithTag ("Player1SnowEffect");
		snowEffect2 = GameObject.FindGameObjectWithTag ("Player2SnowEffect");
		timerSpawner = GameObject.FindGameObjectWithTag ("TimerSpawners");
		p1DefualtIcon = GameObject.FindGameObjectWithTag ("P1DefaultIcon");
		p2DefualtIcon = GameObject.FindGameObjectWithTag ("P2DefaultIcon");
		p1PowerIcon = GameObject.FindGameObjectWithTag ("P1Snow");
		p2PowerIcon = GameObject.FindGameObjectWithTag ("P2Snow");

		snowScale1 = new Vector2 (snowEffect1.GetComponent<RectTransform> ().localScale.x, snowEffect1.GetComponent<RectTransform> ().localScale.y);
		snowScale2 = new Vector2 (snowEffect2.GetComponent<RectTransform> ().localScale.x, snowEffect2.GetComponent<RectTransform> ().localScale.y);
		activated1 = false;
		activated2 = false;
	}

	/// <summary>
	/// The target is the collector, so its opponent is hit. moveSpeed goes to 50 and
	/// spriteChangeRate to .2; after 3 seconds they are written back to the fixed values 25 and .1,
	/// not to what they held before.
	/// </summary>
	IEnumerator Snow (Collider2D target){
		if(target.tag == "Player1"){
			activated2 = true;
			p2DefualtIcon.GetComponent<Image> ().enabled = false;
			p2PowerIcon.GetComponent<Image> ().enabled = true;
			snowScale2 = new Vector2 (.95f, .95f);
			player2.GetComponent<player2Script> ().moveSpeed = 50;
			player2.GetComponent<player2Script> ().spriteChangeRate = .2f;
			timerSpawner.GetComponent<lvl_TimerSpawner> ().itemHit (player2, 3f, "snow");
			yield return new WaitForSeconds (3f);
			player2.GetComponent<player2Script> ().moveSpeed = 25;
			player2.GetComponent<player2Script> ().spriteChangeRate = .1f;
			p2PowerIcon.GetComponent<Image> ().enabled = false;
			p2DefualtIcon.GetComponent<Image> ().enabled = true;

		}
		if (target.tag == "Player2") {
			activated1 = true;
			p1DefualtIcon.GetComponent<Image> ().enabled = false;
			p1PowerIcon.GetComponent<Image> ().enabled = true;
			snowScale1 = new Vector2 (.95f, .95f);
			player1.GetComponent<player1Script> ().moveSpeed = 50;
			player1.GetComponent<player1Script> ().spriteChangeRate = .2f;
			timerSpawner.GetComponent<lvl_TimerSpawner> ().itemHit (player1, 3f, "snow");
			yield return new WaitForSeconds (3f);
			player1.GetComponent<player1Script> ().moveSpeed = 25;
			player1.GetComponent<player1Script> ().spriteChangeRate = .1f;
			p1PowerIcon.GetComponent<Image> ().enabled = false;
			p1DefualtIcon.GetComponent<Image> ().enabled = true;

		}
		// Reached after the 3-second wait for either player tag. For any other tag no effect was
		// applied, and removeEffect matches no branch either.
		StopCoroutine (removeEffect (target));
		StartCoroutine (removeEffect (target));
	}

	IEnumerator removeEffect(Collider2D target){
		if (target.tag == "Player1") {
			snowScale2 = new Vector2 (1.5f, 1.5f);
		} else if (target.tag == "Player2") {
			snowScale1 = new Vector2 (1.5f, 1.5f);
		}
		yield return new WaitForSeconds (3f);
		if (target.tag == "Player1") {
			activated2 = false;
		} else if (target.tag == "Player2") {
			activated1 = false;
		}
	}

	
	// Update is called once per frame
	void Update () {
		if (activated1) {
			// Lerp with factor 5 × deltaTime closes that fraction of the remaining gap each frame.
			// At 60 fps that is about 0.083, so easing from 1.0 toward 0.95 lands near 0.996 on
			// the first frame.
			snowEffect1.GetComponent<RectTransform> ().localScale = Vector2.Lerp (new Vector2(snowEffect1.GetComponent<RectTransform> ().localScale.x,
				snowEffect1.GetComponent<RectTransform> ().localScale.y), snowScale1, 5f * Time.deltaTime);
		}
		if (activated2) {
			snowEffect2.GetComponent<RectTransform> ().localScale = Vector2.Lerp (new Vector2(snowEffect2.GetComponent<RectTransform> ().localScale.x,
				snowEffect2.GetComponent<RectTransform> ().localScale.y), snowScale2, 5f * Time.deltaTime);
		}
	}

	void OnTriggerEnter2D(Collider2D target) {
		source.Play ();
		// Clearing the sprite and disabling the collider keep the object, and so its coroutines,
		// alive while the pickup cannot be seen or fire again.
		gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		gameObject.GetComponent<CircleCollider2D> ().enabled = false;
		StopCoroutine (Snow (target));
		StartCoroutine (Snow (target));
	}
}

/*
 * When something enters this object's trigger, it plays a sound, hides itself, shows the tunnel,
 * opens the block and clears the tnt sprite, then grows an explosion sprite for half a second
 * before shrinking and hiding it.
 */
using UnityEngine;
using System.Collections;

public class tntScript : MonoBehaviour {

	public GameObject tunnel;

	public GameObject block;

	public GameObject tnt;

	public GameObject explosionEffect;

	public Vector3 explosionEffectScale;

	private AudioSource source;

	void Start () {
		source = GetComponent<AudioSource>();
	}

	void Tnt (Collider2D target) {
			tunnel.GetComponent<SpriteRenderer> ().enabled = true;
			block.GetComponent<BoxCollider2D> ().enabled = false;

			tnt.GetComponent<SpriteRenderer> ().sprite = null;

			StopCoroutine (effect ());
			StartCoroutine (effect ());
	}

	IEnumerator effect () {
		explosionEffect.GetComponent<SpriteRenderer> ().enabled = true;

		// Targets a scale of 1 on x and y and keeps the current z, so Update grows the sprite.
		explosionEffectScale = new Vector3 (1, 1, explosionEffect.transform.localScale.z);

		yield return new WaitForSeconds (0.5f);

		StopCoroutine (removeEffect ());
		StartCoroutine (removeEffect ());
		
	}

	IEnumerator removeEffect () {
		// Shrinks the sprite toward zero for half a second before hiding it.
		explosionEffectScale = new Vector3 (0, 0, explosionEffect.transform.localScale.z);

		yield return new WaitForSeconds (0.5f);
		explosionEffect.GetComponent<SpriteRenderer> ().enabled = false;
	}

	void Update () {
		// Each frame the scale moves 10 × deltaTime of the remaining gap, about a sixth at 60
		// frames per second.
		explosionEffect.transform.localScale = Vector3.Lerp(
			new Vector3( explosionEffect.transform.localScale.x, explosionEffect.transform.localScale.y, explosionEffect.transform.localScale.z ), 
			explosionEffectScale, 
			10 * Time.deltaTime
		);
	}

	void OnTriggerEnter2D (Collider2D target) {
		source.Play ();

		gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		// Turns off the circle collider so it reports no further touches.
		gameObject.GetComponent<CircleCollider2D> ().enabled = false;

		Tnt (target);
	}


}

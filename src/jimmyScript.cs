/*
 * Switches the guide's sprite between left, right and centre facings. Talk methods pin a facing
 * and set jimmyStatic. jimmyResume names the next facing and clears it. Update then starts one
 * look coroutine and replaces the facing with "same", so it does not restart each frame. Each
 * coroutine holds its sprite for 5–7 s and then names the next facing: a side returns to centre,
 * and centre picks a side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class jimmyScript : MonoBehaviour {
	public GameObject jimmy;
	public string jimmyLook;
	public bool jimmyStatic;
	public Sprite jimmyLeft;
	public Sprite jimmyRight;
	public Sprite jimmyCentre;
	/// <summary>
	/// Holds the running coroutine so the next look call can stop that exact instance.
	/// </summary>
	private IEnumerator look;

	// Use this for initialization
	void Start () {
		jimmyStatic = true;
		jimmyLook = "centre";
	}

	public void talkRight(){
		jimmyStatic = true;
		jimmy.GetComponent<SpriteRenderer>().sprite = jimmyRight;
	}

	public void talkLeft(){
		jimmyStatic = true;
		jimmy.GetComponent<SpriteRenderer>().sprite = jimmyLeft;
	}

	public void talkCentre(){
		jimmyStatic = true;
		jimmy.GetComponent<SpriteRenderer>().sprite = jimmyCentre;
	}

	/// <summary>
	/// A coroutine that finishes while static may rewrite jimmyLook, but Update ignores it until
	/// this overwrites it.
	/// </summary>
	public void jimmyResume(string look){
		jimmyLook = look;
		jimmyStatic = false;
	}

	public void lookRight(float time){
		if (look != null) StopCoroutine(look);
		look = Right(time);
		StartCoroutine(look);
	}

	public void lookCentre(float time){
		if (look != null) StopCoroutine(look);
		look = Centre(time);
		StartCoroutine(look);
	}

	public void lookLeft(float time){
		if (look != null) StopCoroutine(look);
		look = Left(time);
		StartCoroutine(look);
	}

	IEnumerator Centre(float time){
		jimmy.GetComponent<SpriteRenderer>().sprite = jimmyCentre;
		// The integer overload excludes 3, so this gives 1 or 2 with even odds.
		int randomDirection = Random.Range(1,3);
		yield return new WaitForSeconds(time);
		if (randomDirection == 1){
			jimmyLook = "left";
		}
		else if (randomDirection == 2){
			jimmyLook = "right";
		}
	}

	IEnumerator Right(float time){
		jimmy.GetComponent<SpriteRenderer>().sprite = jimmyRight;
		yield return new WaitForSeconds(time);
		jimmyLook = "centre";
	}

	IEnumerator Left(float time){
		jimmy.GetComponent<SpriteRenderer>().sprite = jimmyLeft;
		yield return new WaitForSeconds(time);
		jimmyLook = "centre";
	}

	// Update is called once per frame
	void Update () {
		if(jimmyStatic == false){
			if (jimmyLook == "right"){
				float t= Random.Range(5f,7f);
				lookRight(t);
				jimmyLook = "same";
			}
			if (jimmyLook == "centre"){
				float t= Random.Range(5f,7f);
				lookCentre(t);
				jimmyLook = "same";
			}
			if (jimmyLook == "left"){
				float t= Random.Range(5f,7f);
				lookLeft(t);
				jimmyLook = "same";
			}
		}
	}
}

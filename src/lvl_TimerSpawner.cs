/*
 * Manages two HUD rows of five timer slots, one row per player, that show which item is affecting
 * that player. itemHit claims the first free slot on the hit player's side, sets its flag,
 * activates it and starts two coroutines that share the same duration. displayTimerItem shows the
 * item's icon and hides it when the time is up. MoveToPosition slides the slot sideways, then
 * deactivates it, puts it back at its start and clears its flag, and only that reset frees a slot
 * for reuse. Both coroutines run on scaled time, so they freeze while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;

public class lvl_TimerSpawner : MonoBehaviour {

	/// <summary>
	/// Player1's slot objects, indexed 0 to 4 by itemHit; the Inspector must supply at least five
	/// entries here and in rightSpawners.
	/// </summary>
	public GameObject[] leftSpawners;
	public GameObject[] rightSpawners;
	/// <summary>
	/// True while the slot at the same index in leftSpawners is in use. itemHit sets it and
	/// MoveToPosition clears it when the slide ends.
	/// </summary>
	public bool[] leftSpawnerFlags = new bool[5];
	public bool[] rightSpawnerFlags = new bool[5];

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Slots are tried in index order, so the lowest free one wins: with slots 0 and 1 busy, a new
	/// hit uses slot 2. If all five flags on that side are set, or the tag is neither player, the
	/// call does nothing and no timer appears.
	/// </summary>
	public void itemHit(GameObject player, float time, string item){
		if (player.tag == "Player1") {
			if (leftSpawnerFlags [0] == false) {
				// Set before the coroutines start, so a second hit in the same frame moves on to
				// the next slot.
				leftSpawnerFlags [0] = true;
				leftSpawners [0].SetActive (true);
				StopCoroutine (displayTimerItem(item, "left", 0, time));
				StartCoroutine (displayTimerItem(item, "left", 0, time));
				// Each icon slides 63.34 units to the left (Player1) or right (Player2) over
				// `time` seconds. MoveToPosition puts it back at its start when it finishes.
				StopCoroutine (MoveToPosition (leftSpawners[0],new Vector2(leftSpawners[0].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[0].GetComponent<RectTransform>().position.y), time, "left", 0));
				StartCoroutine (MoveToPosition (leftSpawners[0],new Vector2(leftSpawners[0].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[0].GetComponent<RectTransform>().position.y), time, "left", 0));
			}
			else if (leftSpawnerFlags [1] == false) {
				leftSpawnerFlags [1] = true;
				leftSpawners [1].SetActive (true);
				StopCoroutine (displayTimerItem(item, "left", 1, time));
				StartCoroutine (displayTimerItem(item, "left", 1, time));
				StopCoroutine (MoveToPosition(leftSpawners[1],new Vector2(leftSpawners[1].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[1].GetComponent<RectTransform>().position.y), time, "left", 1));
				StartCoroutine (MoveToPosition(leftSpawners[1],new Vector2(leftSpawners[1].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[1].GetComponent<RectTransform>().position.y), time, "left", 1));
			}
			else if (leftSpawnerFlags [2] == false) {
				leftSpawnerFlags [2] = true;
				leftSpawners [2].SetActive (true);
				StopCoroutine (displayTimerItem(item, "left", 2, time));
				StartCoroutine (displayTimerItem (item, "left", 2, time));
				StopCoroutine (MoveToPosition (leftSpawners[2],new Vector2(leftSpawners[2].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[2].GetComponent<RectTransform>().position.y), time, "left", 2));
				StartCoroutine (MoveToPosition (leftSpawners[2],new Vector2(leftSpawners[2].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[2].GetComponent<RectTransform>().position.y), time, "left", 2));
			}
			else if (leftSpawnerFlags [3] == false) {
				leftSpawnerFlags [3] = true;
				leftSpawners [3].SetActive (true);
				StopCoroutine (displayTimerItem (item, "left", 3, time));
				StartCoroutine (displayTimerItem (item, "left", 3, time));
				StopCoroutine (MoveToPosition (leftSpawners[3],new Vector2(leftSpawners[3].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[3].GetComponent<RectTransform>().position.y), time, "left", 3));
				StartCoroutine (MoveToPosition (leftSpawners[3],new Vector2(leftSpawners[3].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[3].GetComponent<RectTransform>().position.y), time, "left", 3));
			}
			else if (leftSpawnerFlags [4] == false) {
				leftSpawnerFlags [4] = true;
				leftSpawners [4].SetActive (true);
				StopCoroutine (displayTimerItem (item, "left", 4, time));
				StartCoroutine (displayTimerItem (item, "left", 4, time));
				StopCoroutine (MoveToPosition (leftSpawners[4],new Vector2(leftSpawners[4].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[4].GetComponent<RectTransform>().position.y), time, "left", 4));
				StartCoroutine (MoveToPosition (leftSpawners[4],new Vector2(leftSpawners[4].GetComponent<RectTransform>().position.x-63.34f, 
					leftSpawners[4].GetComponent<RectTransform>().position.y), time, "left", 4));
			}
		}
		else if (player.tag == "Player2") {
			// Mirrors the Player1 branch on the right row. Here the slot's target is 63.34 units
			// to the right of its current position instead of the left.
			if (rightSpawnerFlags [0] == false) {
				rightSpawnerFlags [0] = true;
				rightSpawners [0].SetActive (true);
				StopCoroutine (displayTimerItem (item, "right", 0, time));
				StartCoroutine (displayTimerItem (item, "right", 0, time));
				StopCoroutine (MoveToPosition (rightSpawners[0],new Vector2(rightSpawners[0].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[0].GetComponent<RectTransform>().position.y), time, "right", 0));
				StartCoroutine (MoveToPosition (rightSpawners[0],new Vector2(rightSpawners[0].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[0].GetComponent<RectTransform>().position.y), time, "right", 0));
			}
			else if (rightSpawnerFlags [1] == false) {
				rightSpawnerFlags [1] = true;
				rightSpawners [1].SetActive (true);
				StopCoroutine (displayTimerItem (item, "right", 1, time));
				StartCoroutine (displayTimerItem (item, "right", 1, time));
				StopCoroutine (MoveToPosition (rightSpawners[1],new Vector2(rightSpawners[1].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[1].GetComponent<RectTransform>().position.y), time, "right", 1));
				StartCoroutine (MoveToPosition (rightSpawners[1],new Vector2(rightSpawners[1].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[1].GetComponent<RectTransform>().position.y), time, "right", 1));
			}
			else if (rightSpawnerFlags [2] == false) {
				rightSpawnerFlags [2] = true;
				rightSpawners [2].SetActive (true);
				StopCoroutine (displayTimerItem (item, "right", 2, time));
				StartCoroutine (displayTimerItem (item, "right", 2, time));
				StopCoroutine (MoveToPosition (rightSpawners[2],new Vector2(rightSpawners[2].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[2].GetComponent<RectTransform>().position.y), time, "right", 2));
				StartCoroutine (MoveToPosition (rightSpawners[2],new Vector2(rightSpawners[2].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[2].GetComponent<RectTransform>().position.y), time, "right", 2));
			}
			else if (rightSpawnerFlags [3] == false) {
				rightSpawnerFlags [3] = true;
				rightSpawners [3].SetActive (true);
				StopCoroutine (displayTimerItem (item, "right", 3, time));
				StartCoroutine (displayTimerItem (item, "right", 3, time));
				StopCoroutine (MoveToPosition (rightSpawners[3],new Vector2(rightSpawners[3].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[3].GetComponent<RectTransform>().position.y), time, "right", 3));
				StartCoroutine (MoveToPosition (rightSpawners[3],new Vector2(rightSpawners[3].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[3].GetComponent<RectTransform>().position.y), time, "right", 3));
			}
			else if (rightSpawnerFlags [4] == false) {
				rightSpawnerFlags [4] = true;
				rightSpawners [4].SetActive (true);
				StopCoroutine (displayTimerItem (item, "right", 4, time));
				StartCoroutine (displayTimerItem (item, "right", 4, time));
				StopCoroutine (MoveToPosition (rightSpawners[4],new Vector2(rightSpawners[4].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[4].GetComponent<RectTransform>().position.y), time, "right", 4));
				StartCoroutine (MoveToPosition (rightSpawners[4],new Vector2(rightSpawners[4].GetComponent<RectTransform>().position.x+63.34f, 
					rightSpawners[4].GetComponent<RectTransform>().position.y), time, "right", 4));
			}
		}
	}

	/// <summary>
	/// Picks the show/hide pair on lvl_ShowTimerItem by item name and waits `time` seconds between
	/// the two calls. If side or item matches no branch, the coroutine ends at once and shows
	/// nothing, but MoveToPosition still runs and frees the slot.
	/// </summary>
	public IEnumerator displayTimerItem(string item, string side, int flagNum, float time){
		GameObject currentSpawner;
		if (side == "left") {
			if (item == "carrot") {
				currentSpawner = leftSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showCarrot ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideCarrot ();
			} else if (item == "snow") {
				currentSpawner = leftSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showSnow ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideSnow ();
			} else if (item == "dirt") {
				currentSpawner = leftSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showDirt ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideDirt ();
			} else if (item == "slime") {
				currentSpawner = leftSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showSlime ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideSlime ();
			} else if (item == "rock") {
				currentSpawner = leftSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showRock ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideRock ();
			}
		}else if (side == "right") {
			if (item == "carrot") {
				currentSpawner = rightSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showCarrot ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideCarrot ();
			} else if (item == "snow") {
				currentSpawner = rightSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showSnow ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideSnow ();
			} else if (item == "dirt") {
				currentSpawner = rightSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showDirt ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideDirt ();
			} else if (item == "slime") {
				currentSpawner = rightSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showSlime ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideSlime ();
			} else if (item == "rock") {
				currentSpawner = rightSpawners [flagNum];
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().showRock ();
				yield return new WaitForSeconds (time);
				currentSpawner.GetComponent<lvl_ShowTimerItem> ().hideRock ();
			}
		}
	}

	/// <summary>
	/// Moves only x, linearly from the current position to position.x over timeToMove seconds, and
	/// keeps y fixed. side and flagNum name the slot to release afterwards; itemHit passes the ones
	/// that match timerBlock. Expects a positive timeToMove.
	/// </summary>
	public IEnumerator MoveToPosition(GameObject timerBlock, Vector2 position, float timeToMove, string side, int flagNum)
	{
		// The start position is captured once. It is the slot's rest position, because a slot is
		// reused only after it has been put back here.
		var currentPos = timerBlock.GetComponent<RectTransform> ().position;
		var t = 0f;
		float xMoveAmount = (position.x - currentPos.x);
		float p = 0f;

		while (t < 1)
		{
			// Progress as a fraction of timeToMove. With timeToMove 3 at 60 fps, each frame adds
			// about 0.0056, so the loop runs about 180 frames.
			t += Time.deltaTime / timeToMove;

			// The offset grows linearly from the start. At t = 0.5 with xMoveAmount −63.34, the
			// slot sits 31.67 units left of its start.
			p =  xMoveAmount * t;
		
			// t can go a little past 1 on the last frame, so the icon may overshoot slightly
			// before it is put back at its start.
			timerBlock.GetComponent<RectTransform> ().position = new Vector2 (currentPos.x+p, currentPos.y);
			yield return null;
		}
		if (side == "left") {
			leftSpawners [flagNum].SetActive (false);
			// Putting the slot back at currentPos lets the next itemHit on this slot measure its
			// 63.34 offset from the rest position again.
			leftSpawners [flagNum].GetComponent<RectTransform> ().position = currentPos;
			leftSpawnerFlags [flagNum] = false;
		} else if (side == "right") {
			rightSpawners [flagNum].SetActive (false);
			rightSpawners [flagNum].GetComponent<RectTransform> ().position = currentPos;
			rightSpawnerFlags [flagNum] = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

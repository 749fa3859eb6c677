/*
 * Drives two rows of five timer blocks, one row per player, that show an item's icon and slide
 * sideways for the item's duration. itemHit claims the first free slot on the hitting player's
 * side and starts two coroutines on it: displayTimerItem shows and later hides the icon, and
 * MoveToPosition slides the block 0.632 units outward, then hides it, slides it back and frees the
 * slot. The flag arrays are the shared state, and a slot stays taken from itemHit until
 * MoveToPosition ends.
 */
using UnityEngine;
using System.Collections;

public class timerSpawnerScript : MonoBehaviour {

	/// <summary>
	/// Timer blocks for each side; each needs a SpriteRenderer and a showTimerItemScript, and index
	/// k pairs with the same index in that side's flag array.
	/// </summary>
	public GameObject[] leftSpawners = new GameObject[5];
	public GameObject[] rightSpawners = new GameObject[5];

	/// <summary>
	/// True while the slot at that index is in use; itemHit sets it and only the end of
	/// MoveToPosition clears it, so a slot cannot be reused mid-slide.
	/// </summary>
	public bool[] leftSpawnerFlags = new bool[5];
	public bool[] rightSpawnerFlags = new bool[5];

	void Start () 
	{
		
	}
		
	/// <summary>
	/// Slots are tried in order 0 to 4 and only the first free one is used. If all five on that
	/// side are busy, or the player's tag is neither Player1 nor Player2, the hit does nothing.
	/// time is the duration given to both coroutines.
	/// </summary>
	public void itemHit(GameObject player, float time, string item)
	{
		if (player.tag == "Player1")
		{
			if (leftSpawnerFlags[0] == false)
			{
				leftSpawnerFlags[0] = true;
				leftSpawners[0].GetComponent<SpriteRenderer>().enabled = true;
				// The move target is computed from the block's current position, which is its
				// resting spot as long as nothing else moves it, since a taken slot is not picked
				// again until MoveToPosition has moved it back.
				StopCoroutine(displayTimerItem(item, "left", 0, time));
				StartCoroutine(displayTimerItem(item, "left", 0, time));
				// Left-side blocks slide toward negative x; a block at x = -3 gets the target x =
				// -3.632.
				StopCoroutine(MoveToPosition(leftSpawners[0], new Vector3(leftSpawners[0].transform.position.x - 0.632F, leftSpawners[0].transform.position.y, leftSpawners[0].transform.position.z), time, "left", 0));
				StartCoroutine(MoveToPosition(leftSpawners[0], new Vector3(leftSpawners[0].transform.position.x - 0.632F, leftSpawners[0].transform.position.y, leftSpawners[0].transform.position.z), time, "left", 0));
			}
			else if (leftSpawnerFlags[1] == false)
			{
				leftSpawnerFlags[1] = true;
				leftSpawners[1].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "left", 1, time));
				StartCoroutine(displayTimerItem(item, "left", 1, time));
				StopCoroutine(MoveToPosition(leftSpawners[1], new Vector3(leftSpawners[1].transform.position.x - 0.632F, leftSpawners[1].transform.position.y, leftSpawners[1].transform.position.z), time, "left", 1));
				StartCoroutine(MoveToPosition(leftSpawners[1], new Vector3(leftSpawners[1].transform.position.x - 0.632F, leftSpawners[1].transform.position.y, leftSpawners[1].transform.position.z), time, "left", 1));
			}
			else if (leftSpawnerFlags[2] == false)
			{
				leftSpawnerFlags[2] = true;
				leftSpawners[2].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "left", 2, time));
				StartCoroutine(displayTimerItem(item, "left", 2, time));
				StopCoroutine(MoveToPosition(leftSpawners[2], new Vector3(leftSpawners[2].transform.position.x - 0.632F, leftSpawners[2].transform.position.y, leftSpawners[2].transform.position.z), time, "left", 2));
				StartCoroutine(MoveToPosition(leftSpawners[2], new Vector3(leftSpawners[2].transform.position.x - 0.632F, leftSpawners[2].transform.position.y, leftSpawners[2].transform.position.z), time, "left", 2));
			}
			else if (leftSpawnerFlags[3] == false)
			{
				leftSpawnerFlags[3] = true;
				leftSpawners[3].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "left", 3, time));
				StartCoroutine(displayTimerItem(item, "left", 3, time));
				StopCoroutine(MoveToPosition(leftSpawners[3], new Vector3(leftSpawners[3].transform.position.x - 0.632F, leftSpawners[3].transform.position.y, leftSpawners[3].transform.position.z), time, "left", 3));
				StartCoroutine(MoveToPosition(leftSpawners[3], new Vector3(leftSpawners[3].transform.position.x - 0.632F, leftSpawners[3].transform.position.y, leftSpawners[3].transform.position.z), time, "left", 3));
			}
			else if (leftSpawnerFlags[4] == false)
			{
				leftSpawnerFlags[4] = true;
				leftSpawners[4].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "left", 4, time));
				StartCoroutine(displayTimerItem(item, "left", 4, time));
				StopCoroutine(MoveToPosition(leftSpawners[4], new Vector3(leftSpawners[4].transform.position.x - 0.632F, leftSpawners[4].transform.position.y, leftSpawners[4].transform.position.z), time, "left", 4));
				StartCoroutine(MoveToPosition(leftSpawners[4], new Vector3(leftSpawners[4].transform.position.x - 0.632F, leftSpawners[4].transform.position.y, leftSpawners[4].transform.position.z), time, "left", 4));
			}
		}
		else if (player.tag == "Player2")
		{
			if (rightSpawnerFlags[0] == false)
			{
				rightSpawnerFlags[0] = true;
				rightSpawners[0].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "right", 0, time));
				StartCoroutine(displayTimerItem(item, "right", 0, time));
				// Right-side blocks slide the other way, toward positive x, mirroring the left
				// row; a block at x = 3 gets the target 3.632.
				StopCoroutine(MoveToPosition(rightSpawners[0], new Vector3(rightSpawners[0].transform.position.x + 0.632F, rightSpawners[0].transform.position.y, rightSpawners[0].transform.position.z), time, "right", 0));
				StartCoroutine(MoveToPosition(rightSpawners[0], new Vector3(rightSpawners[0].transform.position.x + 0.632F, rightSpawners[0].transform.position.y, rightSpawners[0].transform.position.z), time, "right", 0));
			}
			else if (rightSpawnerFlags[1] == false)
			{
				rightSpawnerFlags[1] = true;
				rightSpawners[1].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "right", 1, time));
				StartCoroutine(displayTimerItem(item, "right", 1, time));
				StopCoroutine(MoveToPosition(rightSpawners[1], new Vector3(rightSpawners[1].transform.position.x + 0.632F, rightSpawners[1].transform.position.y, rightSpawners[1].transform.position.z), time, "right", 1));
				StartCoroutine(MoveToPosition(rightSpawners[1], new Vector3(rightSpawners[1].transform.position.x + 0.632F, rightSpawners[1].transform.position.y, rightSpawners[1].transform.position.z), time, "right", 1));
			}
			else if (rightSpawnerFlags[2] == false)
			{
				rightSpawnerFlags[2] = true;
				rightSpawners[2].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "right", 2, time));
				StartCoroutine(displayTimerItem(item, "right", 2, time));
				StopCoroutine(MoveToPosition(rightSpawners[2], new Vector3(rightSpawners[2].transform.position.x + 0.632F, rightSpawners[2].transform.position.y, rightSpawners[2].transform.position.z), time, "right", 2));
				StartCoroutine(MoveToPosition(rightSpawners[2], new Vector3(rightSpawners[2].transform.position.x + 0.632F, rightSpawners[2].transform.position.y, rightSpawners[2].transform.position.z), time, "right", 2));
			}
			else if (rightSpawnerFlags[3] == false)
			{
				rightSpawnerFlags[3] = true;
				rightSpawners[3].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "right", 3, time));
				StartCoroutine(displayTimerItem(item, "right", 3, time));
				StopCoroutine(MoveToPosition(rightSpawners[3], new Vector3(rightSpawners[3].transform.position.x + 0.632F, rightSpawners[3].transform.position.y, rightSpawners[3].transform.position.z), time, "right", 3));
				StartCoroutine(MoveToPosition(rightSpawners[3], new Vector3(rightSpawners[3].transform.position.x + 0.632F, rightSpawners[3].transform.position.y, rightSpawners[3].transform.position.z), time, "right", 3));
			}
			else if (rightSpawnerFlags[4] == false)
			{
				rightSpawnerFlags[4] = true;
				rightSpawners[4].GetComponent<SpriteRenderer>().enabled = true;
				StopCoroutine(displayTimerItem(item, "right", 4, time));
				StartCoroutine(displayTimerItem(item, "right", 4, time));
				StopCoroutine(MoveToPosition(rightSpawners[4], new Vector3(rightSpawners[4].transform.position.x + 0.632F, rightSpawners[4].transform.position.y, rightSpawners[4].transform.position.z), time, "right", 4));
				StartCoroutine(MoveToPosition(rightSpawners[4], new Vector3(rightSpawners[4].transform.position.x + 0.632F, rightSpawners[4].transform.position.y, rightSpawners[4].transform.position.z), time, "right", 4));
			}
		}
	}

	/// <summary>
	/// Shows the item's icon on the slot's block and hides it after time minus an item-specific
	/// margin, so whenever time exceeds that margin the icon disappears before the block finishes
	/// sliding. An item other than the five handled here, or a side other than left or right, shows
	/// nothing, but the slot stays taken until MoveToPosition ends.
	/// </summary>
	public IEnumerator displayTimerItem(string item, string side, int flagNum, float time)
	{
		GameObject currentSpawner;
		if (side == "left")
		{
			if (item == "carrot")
			{
				currentSpawner = leftSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showCarrot();
				// Carrot, snow and slime use a 1.5 second margin; with time = 5 the icon shows for
				// 3.5 seconds.
				yield return new WaitForSeconds(time - 1.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideCarrot();
			}
			else if (item == "snow")
			{
				currentSpawner = leftSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showSnow();
				yield return new WaitForSeconds(time - 1.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideSnow();
			}
			else if (item == "dirt")
			{
				currentSpawner = leftSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showDirt();
				// Dirt uses the largest margin, 3.5 seconds; with time = 5 its icon shows for only
				// 1.5 seconds.
				yield return new WaitForSeconds(time - 3.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideDirt();
			}
			else if (item == "slime")
			{
				currentSpawner = leftSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showSlime();
				yield return new WaitForSeconds(time - 1.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideSlime();
			}
			else if (item == "rock")
			{
				currentSpawner = leftSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showRock();
				// Rock uses a 3 second margin; with time = 5 the icon shows for 2 seconds.
				yield return new WaitForSeconds(time - 3f);
				currentSpawner.GetComponent<showTimerItemScript>().hideRock();
			}
		}

		else if (side == "right")
		{
			if (item == "carrot")
			{
				currentSpawner = rightSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showCarrot();
				yield return new WaitForSeconds(time - 1.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideCarrot();
			}
			else if (item == "snow")
			{
				currentSpawner = rightSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showSnow();
				yield return new WaitForSeconds(time - 1.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideSnow();
			}
			else if (item == "dirt")
			{
				currentSpawner = rightSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showDirt();
				yield return new WaitForSeconds(time - 3.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideDirt();
			}
			else if (item == "slime")
			{
				currentSpawner = rightSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showSlime();
				yield return new WaitForSeconds(time - 1.5F);
				currentSpawner.GetComponent<showTimerItemScript>().hideSlime();
			}
			else if (item == "rock")
			{
				currentSpawner = rightSpawners[flagNum];
				currentSpawner.GetComponent<showTimerItemScript>().showRock();
				yield return new WaitForSeconds(time - 3F);
				currentSpawner.GetComponent<showTimerItemScript>().hideRock();
			}
		}
	}

	/// <summary>
	/// Slides timerBlock from where it is to position over timeToMove seconds of game time, then
	/// resets the slot named by side and flagNum. Time.deltaTime is scaled, so a timeScale of 0
	/// stalls the slide and keeps the slot taken.
	/// </summary>
	public IEnumerator MoveToPosition(GameObject timerBlock, Vector3 position, float timeToMove, string side, int flagNum)
	{
		// The start is captured once, so Lerp follows a fixed segment instead of easing from the
		// block's moving position.
		var currentPos = timerBlock.transform.position;
		var t = 0f;
		while(t < 1)
		{
			// t grows by this frame's share of the duration; with timeToMove = 2 and 0.02 second
			// frames it gains 0.01 per frame and reaches 1 after about 100 frames.
			t += Time.deltaTime / timeToMove;
			// Lerp clamps t to 1, so the block ends exactly on the target as the time runs out.
			timerBlock.transform.position = Vector3.Lerp(currentPos, position, t);
			yield return null;
		}
		// The reset runs only after the loop, so the slot stays reserved for the whole slide.
		if (side == "left")
		{
			leftSpawners[flagNum].GetComponent<SpriteRenderer>().enabled = false;
			// Undoes the outward 0.632 shift; the last Lerp landed on the target, so x returns to
			// where it started, e.g. -3.632 back to -3.
			leftSpawners[flagNum].transform.position = new Vector3(leftSpawners[flagNum].transform.position.x + 0.632F, leftSpawners[flagNum].transform.position.y, leftSpawners[flagNum].transform.position.z);
			// The flag is cleared last, so the next itemHit can take this slot only after the
			// block is hidden and back in place.
			leftSpawnerFlags[flagNum] = false;
		}
		else if (side == "right")
		{
			rightSpawners[flagNum].GetComponent<SpriteRenderer>().enabled = false;
			// Mirror of the left reset: right blocks moved toward positive x, so they step back by
			// 0.632.
			rightSpawners[flagNum].transform.position = new Vector3(rightSpawners[flagNum].transform.position.x - 0.632F, rightSpawners[flagNum].transform.position.y, rightSpawners[flagNum].transform.position.z);
			rightSpawnerFlags[flagNum] = false;
		}
	}

	void Update () 
	{
	}


}

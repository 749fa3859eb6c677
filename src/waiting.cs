/*
 * Each frame, shows the first waiting bubble when gamecontrol reports getPlayer1 true and
 * getPlayer2 false, the second bubble in the mirrored case, and neither otherwise.
 */
using UnityEngine;

public class waiting : MonoBehaviour {

	public GameObject waitingBubble1;
	public GameObject waitingBubble2;
	public GameObject gameControl;

	void Start () 
	{
	}

	void Update () 
	{
		if (gameControl.GetComponent<gamecontrol>().getPlayer1() == true && gameControl.GetComponent<gamecontrol>().getPlayer2() == false)
		{
			waitingBubble1.GetComponent<SpriteRenderer>().enabled = true;
			waitingBubble2.GetComponent<SpriteRenderer>().enabled = false;
		}
		else if (gameControl.GetComponent<gamecontrol>().getPlayer2() == true && gameControl.GetComponent<gamecontrol>().getPlayer1() == false)
		{
			waitingBubble1.GetComponent<SpriteRenderer>().enabled = false;
			waitingBubble2.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			// Reached when both getters return the same value, both true or both false, so both
			// bubbles are hidden.
			waitingBubble1.GetComponent<SpriteRenderer>().enabled = false;
			waitingBubble2.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}

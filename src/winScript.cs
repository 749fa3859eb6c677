/*
 * Ends the round when anything enters this trigger: game time freezes, gameOver is set, and Win
 * shows the winner's panel with both buttons.
 */
using UnityEngine;

public class winScript : MonoBehaviour {

	public GameObject panel1;
	public GameObject panel2;
	public GameObject playAgainButton;
	public GameObject backButton;
	public bool gameOver;

	void Start () 
	{
		gameOver = false;
	}

	void Win(Collider2D target)
	{
		if(target.tag == "Player1")
		{
			panel1.SetActive (true);
			playAgainButton.SetActive(true);
			backButton.SetActive(true);
			panel2.SetActive (false);
		}
		if(target.tag == "Player2")
		{
			panel2.SetActive (true);
			playAgainButton.SetActive(true);
			backButton.SetActive(true);
			panel1.SetActive (false);
		}
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		// A collider tagged neither Player1 nor Player2 still freezes the game, but no panel is
		// shown.
		Time.timeScale = 0f;
		Win (target);
		gameOver = true;
	}
		
	void Update() 
	{
	}
}

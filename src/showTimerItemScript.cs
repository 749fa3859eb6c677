/*
 * Shows or hides one of five timer icons by toggling its SpriteRenderer, with fixed slots: carrot
 * 0, snow 1, dirt 2, slime 3 and rock 4. timerItems therefore needs at least five entries, each
 * with a SpriteRenderer, ordered to match.
 */
using UnityEngine;

public class showTimerItemScript : MonoBehaviour
{
    public GameObject[] timerItems;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void showCarrot()
    {
        timerItems[0].GetComponent<SpriteRenderer>().enabled = true;
    }

    public void showSnow()
    {
        timerItems[1].GetComponent<SpriteRenderer>().enabled = true;
    }

    public void showDirt()
    {
        timerItems[2].GetComponent<SpriteRenderer>().enabled = true;
    }

    public void showSlime()
    {
        timerItems[3].GetComponent<SpriteRenderer>().enabled = true;
    }

    public void showRock()
    {
        timerItems[4].GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// The hide methods mirror the show methods slot for slot and leave the GameObjects active.
    /// </summary>
    public void hideCarrot()
    {
        timerItems[0].GetComponent<SpriteRenderer>().enabled = false;
    }

    public void hideSnow()
    {
        timerItems[1].GetComponent<SpriteRenderer>().enabled = false;
    }

    public void hideDirt()
    {
        timerItems[2].GetComponent<SpriteRenderer>().enabled = false;
    }

    public void hideSlime()
    {
        timerItems[3].GetComponent<SpriteRenderer>().enabled = false;
    }

    public void hideRock()
    {
        timerItems[4].GetComponent<SpriteRenderer>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
    }
}

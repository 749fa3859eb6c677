using UnityEngine;

/// <summary>
/// Shows or hides the countdown icon for each item type, indexed in timerItems by the numbers
/// listed below.
/// </summary>
public class lvl_ShowTimerItem : MonoBehaviour
{
    //0-carrot
    //1-snow
    //2-dirt
    //3-slime
    //4-rock
    public GameObject[] timerItems;
    // Use this for initialization
    void Start()
    {

    }
    //===========================================METHODS FOR SHOWING ITEM TIMERS FROM OTHER SCRIPTS ========================================================
    //show the timer item that corresponses to the item that was used on the player that was hit
    public void showCarrot()
    {
        timerItems[0].SetActive(true);
    }
    public void showSnow()
    {
        timerItems[1].SetActive(true);
    }
    public void showDirt()
    {
        timerItems[2].SetActive(true);
    }
    public void showSlime()
    {
        timerItems[3].SetActive(true);
    }
    public void showRock()
    {
        timerItems[4].SetActive(true);
    }
    //============================ CALLED AT END OF TIMER COUNTDOWN ==============================================
    //unshow the timer item that corresponses to the item that was used on the player that was hit
    public void hideCarrot()
    {
        timerItems[0].SetActive(false);
    }
    public void hideSnow()
    {
        timerItems[1].SetActive(false);
    }
    public void hideDirt()
    {
        timerItems[2].SetActive(false);
    }
    public void hideSlime()
    {
        timerItems[3].SetActive(false);
    }
    public void hideRock()
    {
        timerItems[4].SetActive(false);
    }
    //==========================================================================================================================================

    // Update is called once per frame
    void Update()
    {

    }


}

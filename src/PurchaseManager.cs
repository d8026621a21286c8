/*
 * Logs each gold-pack button press and forwards it to the matching method on the InAppManager
 * singleton. It also writes gold totals raised by InAppManager.onGoldAdded into goldText. The
 * subscription is made in OnEnable, so goldText updates only after this component has been
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseManager : MonoBehaviour {

    /// <summary>
    /// Overwritten with each amount that onGoldAdded delivers.
    /// </summary>
    public Text goldText;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    // Runs when this object is enabled and subscribes to the onGoldAdded event
    private void OnEnable()
    {
        // A static event, so subscribing needs no InAppManager instance to exist yet.
        InAppManager.onGoldAdded += InAppManager_onGoldAdded;
    }

    // This method runs when the onGoldAdded event triggers. 
    private void InAppManager_onGoldAdded(int gold)
    {
        // Change Gold
        goldText.text = gold.ToString();
    }

    //---------------------------------------------------------

    public void buy400gold()
    {
        Debug.Log("buy 400 gold is clicked");
        // Hands the request to InAppManager.instance; goldText changes only when onGoldAdded later
        // fires.
        InAppManager.instance.buy400gold();
    }

    //---------------------------------------------------------

    public void buy2400gold()
    {
        Debug.Log("buy 2400 gold is clicked");
        InAppManager.instance.buy2400gold();
    }

    //---------------------------------------------------------

    public void buy5600gold()
    {
        Debug.Log("buy 5600 gold is clicked");
        InAppManager.instance.buy5600gold();
    }

    //---------------------------------------------------------

    public void buy16000gold()
    {
        Debug.Log("buy 16000 gold is clicked");
        InAppManager.instance.buy16000gold();
    }

    //---------------------------------------------------------

    public void buy36000gold()
    {
        Debug.Log("buy 36000 gold is clicked");
        InAppManager.instance.buy36000gold();
    }

    //---------------------------------------------------------

    public void buy80000gold()
    {
        Debug.Log("buy 80000 gold is clicked");
        // This is the largest pack here, forwarded the same way as the other five.
        InAppManager.instance.buy80000gold();
    }
}

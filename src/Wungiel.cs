/*
 * Wraps the Vungle ad SDK: Start initialises it with sound on, playVideo shows an ad, and the
 * enable and disable hooks add and remove the event handlers in pairs. Each viewed event adds 1000
 * coins to whichever scene's balance is live and saves it under "coiny".
 */
using UnityEngine;

public class Wungiel : MonoBehaviour {
	public static Wungiel Instance;
	public int kasa;
	void Start () 
	{
		Instance = this;
		Vungle.init ("YOUR_VUNGLE_APP_ID", "YOUR_VUNGLE_SECOND_APP_ID");
		Vungle.setSoundEnabled (true);
	}
	public void playVideo ()
	{
		Vungle.playAd (false, string.Empty, 6);
	}
	void OnEnable() {
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdEndedEvent += onAdEndedEvent;

		Vungle.onAdViewedEvent += onAdViewedEvent;

		Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
	}

	void OnDisable() {
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdEndedEvent -= onAdEndedEvent;
		Vungle.onAdViewedEvent -= onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent -= onCachedAdAvailableEvent;
	}

	void onAdStartedEvent() {
		Debug.Log("onAdStartedEvent");
	}
	
	void onAdEndedEvent() {
		Debug.Log("onAdEndedEvent");
	}
	void onAdViewedEvent( double watched, double length ) {
		// If both the Menu and BlackJack instances are set, each adds 1000, and BlackJack's total
		// is written last.
		if (Menu.instance != null) {
						Menu.instance.kasa += 1000;
						PlayerPrefs.SetInt ("coiny", Menu.instance.kasa);
		}
		if (BlackJack.instance != null) {
			BlackJack.instance.kasa += 1000;
			PlayerPrefs.SetInt ("coiny", BlackJack.instance.kasa);
		}
		Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);
	}

	void onCachedAdAvailableEvent() {
		Debug.Log ("onCachedAdAvailableEvent");
	}
}

/*
 * Main-menu controller that uses a separate "Money" balance with a 250-coin reward every four
 * hours. Start loads money and the "SavedTime" stamp, and checkCollectStatus starts a countdown
 * when the reward is not yet due. Update ticks that countdown down and shows COLLECT again.
 * Collecting adds money at once and starts a coin tween, but only TweenCoinDisable refreshes the
 * label. While counting, the collect button opens the free-coins panel instead.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System;

public class MenuController : MonoBehaviour {
	
	// zmienne przypisywane w inspektorze
	public string nazwaPaczki;
	public UILabel collectLabel;
	public UILabel moneyLabel;
	public Camera nGUIcam;
	public GameObject coin;
	public GameObject collectButton;
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject moreCreditsButton;
	public GameObject freeCoinsButton;
	public GameObject freeCoinsPanel;
	public GameObject rateButton;
	public ParticleSystem coinParticle;
	
	// zmienne odpowiedzialne za nawigację po czasie
  	private DateTime currentTime;
 	private DateTime destTime;
	private DateTime startTime;
	
	// zmienne określające nawigację po czasie
	private int hours;
	private int minutes;
	private int seconds;
	
	// zmienne licznika czasu
	private bool collectCounterEnabled = false;
	private float counterValueSec = 0f;
	
	// sound
	public AudioSource collectSound;

	// zmienne kasy
	private int money;

	public static MenuController instance = null;
	
	void Start () {
		Application.targetFrameRate = 60;
		instance = this;
		startTime = DateTime.Now;
		// Reads "Money" with a default of 1000, not the "coiny" key used by Menu, Buy and Wungiel.
		money = PlayerPrefs.GetInt ("Money", 1000);
		// Groups thousands, e.g. 1250000 shows as 1,250,000 under a comma-separator culture, and 0
		// shows as 0.
		moneyLabel.text = money.ToString ("#,###,##0");
		long savedDateTime = Convert.ToInt64 (PlayerPrefs.GetString("SavedTime", "-1"));
		if (savedDateTime == -1) {
			long newSavedTime = startTime.ToBinary ();
			PlayerPrefs.SetString ("SavedTime", newSavedTime.ToString ());
		} else {
			checkCollectStatus ();
		}
	}

	private void checkCollectStatus()
	{
		long saveTime = Convert.ToInt64 (PlayerPrefs.GetString ("SavedTime", "-1"));
		DateTime dTW = DateTime.FromBinary (saveTime);
		Debug.Log ("Save date: " + dTW);
		DateTime dTWpH = dTW.AddHours(4);
		// Compares the saved time plus four hours with startTime; equality leaves everything as it
		// is.
		int comparison = DateTime.Compare(dTWpH,startTime);
		if (comparison < 0)
		{
			collectLabel.text = "COLLECT";
		}
		else if (comparison == 0)
		{
		}
		else
		{
			collectCounterEnabled = true;
			// Only the Hours, Minutes and Seconds parts are used, e.g. 3 h 20 m 5 s left adds
			// 12005 seconds.
			hours = dTWpH.Subtract(startTime).Hours;
			minutes = dTWpH.Subtract(startTime).Minutes;
			seconds = dTWpH.Subtract(startTime).Seconds;
			counterValueSec += hours*3600;
			counterValueSec += minutes*60;
			counterValueSec += seconds;
		}
	}
	
	public void PlayPress()
	{
		Application.LoadLevel(1);
	}
	
	public void RatePress()
	{
		Application.OpenURL("market://details?id="+nazwaPaczki);
	}
	
	public void freeCoinsPanelToggle()
	{
		// Shows the panel and hides the seven other menu items, or does the reverse, depending on
		// the panel's current state.
		if (NGUITools.GetActive (freeCoinsPanel)) {
					NGUITools.SetActive (freeCoinsPanel, false);
					NGUITools.SetActive (coin, true);
					NGUITools.SetActive (collectButton, true);
					NGUITools.SetActive (buyButton, true);
					NGUITools.SetActive (playButton, true);
					NGUITools.SetActive (moreCreditsButton, true);
					NGUITools.SetActive (freeCoinsButton, true);
					NGUITools.SetActive (rateButton, true);
		} else {
			NGUITools.SetActive (freeCoinsPanel, true);
			NGUITools.SetActive (coin, false);
			NGUITools.SetActive (collectButton, false);
			NGUITools.SetActive (buyButton, false);
			NGUITools.SetActive (playButton, false);
			NGUITools.SetActive (moreCreditsButton, false);
			NGUITools.SetActive (freeCoinsButton, false);
			NGUITools.SetActive (rateButton, false);
		}
	}
	
	void Update () {
		
		if (collectCounterEnabled) {
			if (counterValueSec > 0) {
				counterValueSec -= Time.deltaTime;
								
				float n = counterValueSec;
				float h = n / 3600;
				h = Mathf.Floor (h);
				n -= h * 3600;
								
				float m = n / 60;
				m = Mathf.Floor (m);
				n -= m * 60;
								
				float s = Mathf.Floor (n);

				string counterValue = string.Format ("{0:00}:{1:00}:{2:00}", h, m, s);
				collectLabel.text = counterValue;

			} else {
				counterValueSec = -1;
				collectCounterEnabled = false;
				// Unlike Menu, only the label changes back to COLLECT here; the buttons stay as
				// they are.
				collectLabel.text = "COLLECT";
			}
		}
		
	}
	
	public void CollectButtonClick()
	{
		if (collectCounterEnabled) {
			Debug.Log("wungiel");
			freeCoinsPanelToggle();
		} else {
			// Money is saved here, but the label waits for TweenCoinDisable.
			addMoney (250);
			collectSound.Play();
			startTime = DateTime.Now;
			long newSavedTime = startTime.ToBinary ();
			PlayerPrefs.SetString ("SavedTime", newSavedTime.ToString ());
			// SavedTime now equals startTime, so the check sets a four-hour countdown.
			checkCollectStatus ();
			// monety
			coin.GetComponent<UI2DSprite>().enabled = true;
			// Enabling the sprite and tween starts the coin moving; it stays visible until
			// TweenCoinDisable turns both off.
			coin.GetComponent<TweenPosition>().enabled = true;
			collectCounterEnabled = true;
		}
	}
	/// <summary>
	/// Bursts 30 particles, then stops the tween and hides the sprite so the next collect can start
	/// it again, and shows the new money.
	/// </summary>
	public void TweenCoinDisable()
	{
		coinParticle.Emit(30);
		coin.GetComponent<TweenPosition>().enabled = false;
		coin.GetComponent<UI2DSprite>().enabled = false;
		TweenMoneyUpdate();
	}
	public void addMoney(int val)
	{
		money += val;
		PlayerPrefs.SetInt ("Money", money);
	}
	private void TweenMoneyUpdate()
	{
		moneyLabel.text = money.ToString ("#,###,##0");
	}
}

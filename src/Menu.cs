/*
 * Main-menu controller for the coin balance and a timed free-coin reward. Start loads the balance
 * from "coiny" and the last collect time from "SavedTime". checkCollectStatus then either marks
 * the reward ready or starts a countdown, which Update ticks each frame until it re-shows the
 * collect button. Collecting adds 750 coins, stamps the time and restarts the countdown.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System;

public class Menu : MonoBehaviour {
  	public static Menu instance;
	public string nazwaPaczki;
	public string AppleID;
	public string WP8appID;
	public UILabel labelkasa;
	public UILabel collectLabel;
	public int kasa;
	public GameObject collectButton;

  	private DateTime currentTime;
 	private DateTime destTime;
	private DateTime startTime;

	  private int hours;
	  private int minutes;
	  private int seconds;

	  private bool collectCounterEnabled = false;

	  private float counterValueSec = 0f;

	void Start () {
		instance = this;
		if(GPgamesScript.Instance != null)
		{
			GPgamesScript.Instance.callOnStart ();
		}
		Application.targetFrameRate = 60;
		startTime = DateTime.Now;
		kasa = PlayerPrefs.GetInt ("coiny", 5000);
		// SavedTime holds DateTime.ToBinary as a string; "-1" means a first run, when the time is
		// stamped and no countdown is started.
		long savedDateTime = Convert.ToInt64 (PlayerPrefs.GetString("SavedTime", "-1"));
		if (savedDateTime == -1) {
			long newSavedTime = startTime.ToBinary ();
			PlayerPrefs.SetString ("SavedTime", newSavedTime.ToString ());
		} else {
			checkCollectStatus ();
		}
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Buy.instance.ExitPanelOn();
		}

		if (collectCounterEnabled) {
						if (counterValueSec > 0) {
								counterValueSec -= Time.deltaTime;
								
								// Splits the remaining seconds into fields, e.g. 3725.4 gives 1 h
								// with 125.4 left, then 2 m with 5.4 left, then 5 s, shown as
								// 01:02:05.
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
								NGUITools.SetActive (collectButton, true);
								NGUITools.SetActive (collectLabel.gameObject, false);
						}
				}
		// Refreshed every frame, so changes to kasa from other scripts, such as the ad reward,
		// show on the next frame.
		labelkasa.text = kasa.ToString ();
	}
	public void CollectButtonClick()
	{
		if (collectCounterEnabled) {
			Debug.Log("wungiel");
		} else {
			kasa += 750;
			PlayerPrefs.SetInt("coiny",kasa);
			startTime = DateTime.Now;
			long newSavedTime = startTime.ToBinary();
			PlayerPrefs.SetString ("SavedTime", newSavedTime.ToString ());
			// With SavedTime just set to startTime, the check finds the unlock four hours ahead
			// and adds 14400 seconds to the counter.
			checkCollectStatus ();
			collectCounterEnabled = true;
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

	private void checkCollectStatus()
	{
		long saveTime = Convert.ToInt64 (PlayerPrefs.GetString ("SavedTime", "-1"));
		DateTime dTW = DateTime.FromBinary (saveTime);
		Debug.Log ("Save date: " + dTW);
		// The reward unlocks four hours after the saved time; the equal case changes nothing.
		DateTime dTWpH = dTW.AddHours(4);
			int comparison = DateTime.Compare(dTWpH,startTime);
			if (comparison < 0)
			{
			collectLabel.text = "COLLECT";
			NGUITools.SetActive (collectButton, true);
			NGUITools.SetActive (collectLabel.gameObject, false);
			}
			else if (comparison == 0)
			{
			}
			else
			{
			NGUITools.SetActive (collectButton, false);
			NGUITools.SetActive (collectLabel.gameObject, true);
			collectCounterEnabled = true;
			hours = dTWpH.Subtract(startTime).Hours;
			minutes = dTWpH.Subtract(startTime).Minutes;
			seconds = dTWpH.Subtract(startTime).Seconds;
			counterValueSec += hours*3600;
			counterValueSec += minutes*60;
			counterValueSec += seconds;
			}
	}
}

/*
 * Signs the player in to Google Play Games, opens the leaderboard and achievement screens, and
 * reports scores and achievements. Each sender compares against a best score or a flag kept in
 * PlayerPrefs, so only new highs and first unlocks reach the service. Every report is skipped
 * while signed out. Menu calls callOnStart once this instance exists.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;
using System;

public class GPgamesScript : MonoBehaviour {
	
	/// <summary>
	/// Set in Start, so Instance is null for any caller that runs before this object's first frame.
	/// </summary>
	static GPgamesScript instance;
	public static GPgamesScript Instance { get { return instance; } }
	
	void Start () {
		instance = this;
	}

	public void callOnStart()
	{
		GooglePlayGames.PlayGamesPlatform.Activate ();
		// Nothing is done with the sign-in result here; later calls check
		// Social.localUser.authenticated instead.
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
			} else {
			}
		});
	}

	void OnEnable()
	{
	}
	public void ShowLB()
	{
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		}
		else
		{
			// When signed out, this signs in first and opens the board only on success; a failed
			// sign-in shows nothing.
			Social.localUser.Authenticate ((bool success) => {
				if(success){
					Social.ShowLeaderboardUI ();
				}
			});
		}
	}
	public void ShowAchievements()
	{
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI();
		} else {
			Social.localUser.Authenticate ((bool success) => {
				if(success){
					Social.ShowAchievementsUI();
				}
			});
		}
	}
	public void sendWalletScore (int scores)
	{
		// The -1 default means no score is stored yet, so any score from 0 up counts as a new
		// best. The best is saved before the sign-in check, so a best reached while signed out is
		// kept locally but not reported.
		int savedScore = PlayerPrefs.GetInt ("Wallet_LB",-1);
		if (scores > savedScore) {
			PlayerPrefs.SetInt ("Wallet_LB",scores);
			if (Social.localUser.authenticated) {
				Social.ReportScore (scores, "YOUR_WALLET_LEADERBOARD_ID", (bool success) => {
			});
			}
		}
	}
	public void sendHighestWin (int scores)
	{
		int savedScore = PlayerPrefs.GetInt ("BiggestWin_LB",-1);
		if (scores > savedScore) {
			PlayerPrefs.SetInt ("BiggestWin_LB",scores);
			if (Social.localUser.authenticated) {
				Social.ReportScore (scores, "YOUR_BIGGEST_WIN_LEADERBOARD_ID", (bool success) => {
			});
			}
		}
	}
	public void checkBetAchive(int score)
	{
		// Scores 1 to 5 map in reverse onto achive5 down to achive1, e.g. 5 unlocks the first;
		// other values do nothing. The flag is set even when signed out, so each is attempted
		// once.
		if( score == 5)
		{
			int savedAchive = PlayerPrefs.GetInt("achive1",-1);
			if(savedAchive == -1)
			{
				reportAchievement("YOUR_ACHIEVEMENT_1_ID");
				PlayerPrefs.SetInt("achive1",1);
			}
			
		}
		else if( score == 4)
		{
			int savedAchive = PlayerPrefs.GetInt("achive2",-1);
			if(savedAchive == -1)
			{
				reportAchievement("YOUR_ACHIEVEMENT_2_ID");
				PlayerPrefs.SetInt("achive2",1);
			}
		}
		else if( score == 3)
		{
			int savedAchive = PlayerPrefs.GetInt("achive3",-1);
			if(savedAchive == -1)
			{
				reportAchievement("YOUR_ACHIEVEMENT_3_ID");
				PlayerPrefs.SetInt("achive3",1);
			}

		}
		else if( score == 2)
		{
			int savedAchive = PlayerPrefs.GetInt("achive4",-1);
			if(savedAchive == -1)
			{
				reportAchievement("YOUR_ACHIEVEMENT_4_ID");
				PlayerPrefs.SetInt("achive4",1);
			}
		}
		else if( score == 1)
		{
			int savedAchive = PlayerPrefs.GetInt("achive5",-1);
			if(savedAchive == -1)
			{
				reportAchievement("YOUR_ACHIEVEMENT_5_ID");
				PlayerPrefs.SetInt("achive5",1);
			}
		}

	}
	public void reportAchievement(string AchiveID)
	{
		if (Social.localUser.authenticated) {
				// A progress of 100.0 marks the achievement fully unlocked.
				Social.ReportProgress (AchiveID, 100.0, (bool success) => {
			});
		}
	}
}

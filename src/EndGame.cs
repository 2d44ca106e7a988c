/*
 * Runs the end of a round and the menu buttons. Once the static dead flag is set, Update shows the
 * scores and waits half a second. It then freezes time, opens the restart canvas, resets the row
 * counters once and asks the AdMob component on the same object for an interstitial. The public
 * methods serve UI buttons for pausing, changing scenes and sharing the best score through web
 * URLs.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour
{
	public GameObject playerObj;
	private Canvas RestartScreenUI;
	public Text ScoreRestScreen;
	public Text HighScoreRestScreen;
	public static bool dead;
	public static GameObject explosionInstance;
	private float deathCoolDown = 0.5f;
	private bool paused;
	public GameObject pauseBTN;
	public GameObject resumeBTN;
	private string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private string TWEET_LANGUAGE = "en";
	private string TWEET_TXT = "Check out my BEST score in #TheMimoGame: ";
	private string AppID = "YOUR_FACEBOOK_APP_ID";
	private string Link = "https://play.google.com/store/apps/details?id=com.Brasavel.MIMO";
	private string Description = "download MIMO app";
	private string Caption = "check out my BEST score in MIMO: ";
	private string Picture = "https://brasavel.example/pictures/facebookShareImage";
	private bool resetCountersBool;
	private void Start()
	{
		this.playerObj = GameObject.FindGameObjectWithTag("Player");
		EndGame.dead = false;
		Time.timeScale = 1f;
		this.RestartScreenUI = GameObject.Find("RestartScreen").GetComponent<Canvas>();
	}
	private void Update()
	{
		if (EndGame.dead)
		{
			this.ScoreRestScreen.text = ScoreManager.scoreCount.ToString();
			this.HighScoreRestScreen.text = ScoreManager.highScoreCount.ToString();
			// The countdown uses scaled time. Once timeScale is 0 it stays at or below zero, so
			// this branch repeats on every later frame.
			this.deathCoolDown -= Time.deltaTime;
			if (this.deathCoolDown <= 0f)
			{
				UnityEngine.Object.Destroy(EndGame.explosionInstance);
				this.RestartScreenUI.enabled = true;
				this.pauseBTN.SetActive(false);
				this.resumeBTN.SetActive(false);
				Time.timeScale = 0f;
				// The flag limits the counter reset to one run per scene instance, even though
				// this branch runs every frame.
				if (!this.resetCountersBool)
				{
					this.ResetCounters();
				}
				// This is called every frame after the delay, and AdMob's own per-instance flag
				// limits it to one count per scene.
				base.gameObject.GetComponent<AdMob>().PopUpInterstitial();
			}
		}
	}
	public static void HidePlayer()
	{
		StartGame.Player.SetActive(false);
	}
	private void ResetCounters()
	{
		this.resetCountersBool = true;
		RowManager.lastPrefabIndex = 0;
		RowFloorColors.counter = 1;
		RowColors._counter = 1;
	}
	public void PauseTheGame()
	{
		// One button path toggles both states. The player's AudioSource is paused separately
		// because timeScale does not stop audio.
		this.paused = !this.paused;
		if (this.paused)
		{
			Time.timeScale = 0f;
			GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>().Pause();
			this.pauseBTN.SetActive(false);
			this.resumeBTN.SetActive(true);
		}
		else
		{
			Time.timeScale = 1f;
			GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>().UnPause();
			this.pauseBTN.SetActive(true);
			this.resumeBTN.SetActive(false);
		}
	}
	public void RestartTheGame()
	{
		Application.LoadLevel("Main");
	}
	public void LoadBoard()
	{
		Application.LoadLevel("Board");
	}
	public void GoBackToStartScreen()
	{
		// These are the same resets as ResetCounters, done directly before leaving for the start
		// scene.
		RowManager.lastPrefabIndex = 0;
		RowFloorColors.counter = 1;
		RowColors._counter = 1;
		PlayerPrefs.Save();
		Application.LoadLevel("Start");
	}
	public void ShareOnTwitter()
	{
		Application.OpenURL(this.TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(this.TWEET_TXT) + ScoreManager.highScoreCount + "&lang=" + WWW.EscapeURL(this.TWEET_LANGUAGE));
	}
	public void ShareOnFacebook()
	{
		Application.OpenURL(string.Concat(new object[]
		{
			"https://www.facebook.com/dialog/feed?app_id=",
			this.AppID,
			"&link=",
			this.Link,
			"&picture=",
			this.Picture,
			"&caption=",
			this.Caption,
			ScoreManager.highScoreCount,
			"&description=",
			this.Description
		}));
	}
}

/*
 * Runs the title screen's coin slot: a coin is spent to start play, and spent coins come back one
 * at a time from a queue of arrival times in GameManager.coinTime while the count is under five.
 * Start preloads the play scene with activation held back. play spends the coin, extends the
 * queue, schedules a notification for the last arrival and starts load, which fades the logo and
 * releases the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using SA.Common.Pattern;

public class PlaywithCoin : MonoBehaviour {

	public Text coinLabel;
	public Button playbtn;

	public AudioSource audios;
	public AudioClip insert;
	public AudioClip nocoin;

	public Text coinTimeLabel;
	TimeSpan lastT;
	public float coinGenT;

	public GameObject BackPanel;
	public GameObject menupanel;

	AsyncOperation async;

	public GameObject cloud;
	public GameObject rateus;
	public GameObject likeus;
	public GameObject touchre;

	public logoAni LA;
	public GameObject coingone;

	void Start()
	{
		async = SceneManager.LoadSceneAsync("play");
		async.allowSceneActivation = false;
		Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
		LabelUpdate ();
		iTween.MoveAdd(cloud,iTween.Hash(
			"y",0.1f,
			"easetype",iTween.EaseType.easeInOutSine,
			"looptype","pingpong",
			"time",1,
			"islocal",true
		));
		iTween.RotateAdd(rateus,iTween.Hash(
			"z",-20,
			"easetype",iTween.EaseType.easeInOutSine,
			"looptype","pingpong",
			"time",0.8f,
			"islocal",true
		));

		iTween.RotateAdd(likeus,iTween.Hash(
			"z",-20,
			"easetype",iTween.EaseType.easeInOutSine,
			"looptype","pingpong",
			"time",0.8f,
			"islocal",true
		));
	}

	public void LabelUpdate()
	{
		coinLabel.text = GameManager.Instance.Coin.ToString();
	}

	public void coinAdd()
	{
		GameManager.Instance.CoinAdd ();
		LabelUpdate ();
	}

	void Update()
	{
		if (GameManager.Instance.coinTime.Count > 0  && GameManager.Instance.Coin < 5) {
			// Only the head of the queue is checked, since each entry is later than the one before
			// it.
			lastT = GameManager.Instance.coinTime [0] - DateTime.Now;
			if (lastT.TotalSeconds <= 0) {
				GameManager.Instance.CoinAdd ();
				GameManager.Instance.coinTime.RemoveAt (0);
				LabelUpdate ();
			}
			else
			{
				// With 3 minutes 7 seconds left this shows 3:07.
				coinTimeLabel.text = string.Format ("{0:0}:{1:00}", lastT.Minutes, lastT.Seconds);
			}
		
		} else {
			// With five or more coins, or an empty queue, every pending arrival is dropped and the
			// countdown is blanked.
			GameManager.Instance.coinTime.RemoveRange (0, GameManager.Instance.coinTime.Count); ;
			coinTimeLabel.text = string.Empty;
		}
	}

	public void Delete()
	{
		GameManager.Instance.Delete ();
		SceneManager.LoadScene ("title");
	}

	public void play()
	{
		if (GameManager.Instance.Coin > 0) {
			touchre.SetActive (true);
			coingone.SetActive (true);
			GameManager.Instance.Coin -= 1;
			LabelUpdate ();
			playbtn.interactable = false;
			audios.PlayOneShot (insert);
			StartCoroutine (load ());


			if (GameManager.Instance.Coin < 5) {
				if (GameManager.Instance.coinTime.Count > 0) {
					// Each new arrival is chained coinGenT minutes after the last one. With
					// coinGenT 10, plays at 12:00 and 12:01 queue coins for 12:10 and 12:20.
					GameManager.Instance.coinTime.Add (GameManager.Instance.coinTime [GameManager.Instance.coinTime.Count - 1].AddMinutes (coinGenT));
				} else {
					GameManager.Instance.coinTime.Add (DateTime.Now.AddMinutes (coinGenT));
				}

				TimeSpan lastT = GameManager.Instance.coinTime [GameManager.Instance.coinTime.Count - 1] - DateTime.Now;
				int notification_time = (int)lastT.TotalSeconds;

				// Only one notification is kept, timed for the last queued coin.
				Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
				Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Coin Get", "Your coins are fully charged", notification_time);             
			}

		} else {
			audios.PlayOneShot (nocoin);

		}
	}

	public IEnumerator load()
	{
		iTween.ScaleTo (BackPanel, Vector3.one, 1f);
		LA.goOut ();
		yield return new WaitForSeconds (0.95f);


		// goOut fades over 0.9 seconds, so the 0.95-second wait lets the fade finish before the
		// preloaded scene replaces this one.
		async.allowSceneActivation = true;
	}
}

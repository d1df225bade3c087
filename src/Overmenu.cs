/*
 * Fills the game-over panel each time it is enabled with the player's current points and the
 * stored best score. It shows an interstitial ad unless isC4Mod returns true and hides the banner.
 * The buttons open the leaderboard, achievements or screenshot share.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;

public class Overmenu : MonoBehaviour {

	PlayerScript P0;
	public Text ScoreLabel;
	public Text BestScoreLabel;
	public UniShare share;

	void OnEnable()
	{
		P0 = GameObject.Find("Player").GetComponent<PlayerScript>();
		ScoreLabel.text = P0.Point.ToString();
		BestScoreLabel.text = GameManager.Instance.BestScore.ToString();

		if(!Unity.Lang.Utils.isC4Mod()) {
			UM_AdManager.StartInterstitialAd( ); //show interstitial ad
		}
		GameManager.Instance.ShowBanner(false);
	}

	public void ShowLeaderboard()
	{
		Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardUI("gotdoll_rank"); 
	}

	public void ShowAchieve()
	{
		Singleton<UM_GameServiceManager>.Instance.ShowAchievementsUI();
	}

	public void Share()
	{
		share.TakeScreenshotAndShare();
	}
}

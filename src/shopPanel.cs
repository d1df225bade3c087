/*
 * Runs the in-game shop. Opening it sets timeScale to 0 and the base price val to 50. Closing it
 * restores timeScale 1 and applies the permanent upgrade levels to the player and generator. The
 * three upgrades cost val times two to the power of their level, and the two one-off purchases
 * cost twice that. Each purchase checks money, deducts it, raises the level and refreshes all
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopPanel : MonoBehaviour {

	public Text powerLabel0;
	public Text timeUpLabel0;
	public Text dollUpLabel0;

	public Text powerLabel;
	public Text timeUpLabel;
	public Text dollUpLabel;
	public Text buyTimeLabel;
	public Text buyLineLabel;
	public Text moneyLabel;
	public Text moneyLabel2;

	PlayerScript P0;
	public Generator Gener;

	public int val;

	public Button buyTimebtn;
	public Button buyLinebtn;

	public AudioSource audios;
	public AudioClip sound;

	void OnEnable()
	{
		Time.timeScale = 0;
		P0 = GameObject.Find ("Player").GetComponent<PlayerScript> ();
		val = 50;
		buyTimebtn.interactable = true;
		buyLinebtn.interactable = true;
		LabelUpdate ();
	}

	void LabelUpdate()
	{
		moneyLabel.text = GameManager.Instance.money.ToString();
		moneyLabel2.text = GameManager.Instance.money.ToString();

		powerLabel0.text = "Lv." + GameManager.Instance.PowerLv.ToString();
		// At PowerLv 3 this shows 50 × 8 = 400.
		powerLabel.text = (val * Mathf.RoundToInt(Mathf.Pow (2,GameManager.Instance.PowerLv))).ToString();

		timeUpLabel0.text = "Lv." + GameManager.Instance.TimePlusLv.ToString();
		timeUpLabel.text = (val * Mathf.RoundToInt(Mathf.Pow (2, GameManager.Instance.TimePlusLv))).ToString(); 

		dollUpLabel0.text = "Lv." + GameManager.Instance.DollPlusLv.ToString();
		dollUpLabel.text = (val * Mathf.RoundToInt(Mathf.Pow (2,GameManager.Instance.DollPlusLv))).ToString();

		// At buyTimeLv 0 the one-off price is 2 × 50 × 1 = 100, then 200 after one purchase.
		buyTimeLabel.text = (2 * val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.buyTimeLv))).ToString ();
		buyLineLabel.text = (2 * val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.butLineLv))).ToString ();
	}

	public void upgradePow()
	{
		// When money is short, nothing changes except the label refresh.
		if (GameManager.Instance.money >= val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.PowerLv))) {
			GameManager.Instance.money -= val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.PowerLv));
			GameManager.Instance.PowerLv++;
			audios.PlayOneShot (sound);
		}
		LabelUpdate ();
	}

	public void upgradeTime()
	{
		if (GameManager.Instance.money >= val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.TimePlusLv))) {
			GameManager.Instance.money -= val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.TimePlusLv));
			GameManager.Instance.TimePlusLv++;
			audios.PlayOneShot (sound);
		}		
		LabelUpdate ();
	}

	public void upgradeDoll()
	{
		if (GameManager.Instance.money >= val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.DollPlusLv))) {
			GameManager.Instance.money -= val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.DollPlusLv));
			GameManager.Instance.DollPlusLv++;
			audios.PlayOneShot (sound);
		}		
		LabelUpdate ();
	}

	public void BuyTime()
	{
		if (GameManager.Instance.money >= 2*val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.buyTimeLv))) {
			GameManager.Instance.money -= 2*val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.buyTimeLv));
			GameManager.Instance.buyTimeLv++;
			// Adds 15 to the player's localT and disables the button, so this can be bought only
			// once per opening of the panel.
			P0.localT += 15;
			buyTimebtn.interactable = false;	
			audios.PlayOneShot (sound);
		}	
		LabelUpdate ();
	}

	public void BuyLine()
	{
		if (GameManager.Instance.money >= 2*val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.butLineLv))) {
			GameManager.Instance.money -= 2*val * Mathf.RoundToInt (Mathf.Pow (2, GameManager.Instance.butLineLv));
			GameManager.Instance.butLineLv++;
			P0.GuideLine.SetActive(true);
			buyLinebtn.interactable = false;	
			audios.PlayOneShot (sound);
		}	
		LabelUpdate ();
	}

	/// <summary>
	/// Each close adds the full current levels again: TimePlusLv to localT, half of PowerLv to
	/// ClawSpeed (PowerLv 2 gives 1), and DollPlusLv to moreGen.
	/// </summary>
	void OnDisable()
	{
		P0.localT += GameManager.Instance.TimePlusLv ;
		P0.ClawSpeed += GameManager.Instance.PowerLv * 0.5f;
		Gener.moreGen (GameManager.Instance.DollPlusLv);
		Time.timeScale = 1;
	}


}

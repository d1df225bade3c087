/*
 * Saves the game, then shows the Player's doll sprite and name; the sprite index is spdollN minus
 * 74, e.g. 74 maps to 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpDollResult : MonoBehaviour {
	public Image dollimg;
	public Text dollname;
	private PlayerScript P0;
	void OnEnable () {
		GameManager.Instance.Save ();
		P0 = GameObject.Find ("Player").GetComponent<PlayerScript> ();
		dollimg.sprite = P0.spdolls [P0.spdollN-74];
		dollimg.SetNativeSize ();
		dollname.text = P0.spdollname;
	}
	
}

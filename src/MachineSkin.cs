/*
 * Recolors and re-sprites the claw machine from one entry of GameManager's SkinList, then slides
 * p1 in from local y of yy over three seconds. Start uses the saved skin when its index is inside
 * the list and skin 0 otherwise. For a special player, a second skinning call then overrides that
 * choice. clear slides p1 back out to the same yy.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MachineSkin : MonoBehaviour {

	//machine
	public List<Text> Label1;
	public List<Text> Number;
	//panel
	public List<Text> Label2;
	public List<Text> Point;
	//button
	public List<Image> Pause;
	//glass
	public List<Image> Glass;
	public List<SpriteRenderer> InCase;
	public List<SpriteRenderer> Hole1;
	public List<SpriteRenderer> Hole2;
	public List<SpriteRenderer> Gear;
	public List<SpriteRenderer> HoleRound;

	public SpriteRenderer line;
	public Image machine;
	public List<SpriteRenderer> claws;

	public GameObject p1;
	public float yy;

	void Awake()
	{
	}
	void Start()
	{
		if (GameManager.Instance.SkinList.Length > GameManager.Instance.SkinNumber) {
			skinning (GameManager.Instance.SkinNumber);
		} else {
			skinning (0);
		}
		if (GameObject.Find ("Player").GetComponent<PlayerScript> ().isSpecial) {
			// Random.Range with ints excludes the upper bound, so this picks skin 10 or 11, and
			// SkinList needs at least twelve entries when the player is special.
			skinning (Random.Range (10, 12));
		}
		// MoveFrom places p1 at y = yy at once and tweens it back to where it sits in the scene.
		iTween.MoveFrom (p1, iTween.Hash (
			"y", yy,
			"time", 3,
			"islocal",true
		));

	}

	public void clear()
	{
		iTween.MoveTo (p1, iTween.Hash (
			"y", yy,
			"time", 3,
			"islocal",true
		));
	}
	void skinning(int n)
	{
		machine.sprite = GameManager.Instance.SkinList [n].MachineImage;

		line.color = GameManager.Instance.SkinList [n].LineColor;

		// claws must hold five renderers: index 0 takes the body, 1 and 2 share the arm sprite,
		// and 3 and 4 share the hand sprite.
		claws [0].sprite = GameManager.Instance.SkinList [n].clawbody;
		claws [1].sprite = GameManager.Instance.SkinList [n].clawarm;
		claws [2].sprite = GameManager.Instance.SkinList [n].clawarm;
		claws [3].sprite = GameManager.Instance.SkinList [n].clawhand;
		claws [4].sprite = GameManager.Instance.SkinList [n].clawhand;


		foreach (Text item in Label1) {
			item.color = GameManager.Instance.SkinList [n].LabelColor;
		}
		foreach (Text item in Number) {
			item.color = GameManager.Instance.SkinList [n].NumberColor;
		}
		foreach (Text item in Label2) {
			item.color = GameManager.Instance.SkinList [n].LabelColor2;
		}
		foreach (Text item in Point) {
			item.color = GameManager.Instance.SkinList [n].PointColor;
		}
		foreach (Image item in Pause) {
			item.color = GameManager.Instance.SkinList [n].PauseColor;
		}
		foreach (Image item in Glass) {
			item.color = GameManager.Instance.SkinList [n].GlassColor;
		}
		foreach (SpriteRenderer item in InCase) {
			item.color = GameManager.Instance.SkinList [n].InCaseColor;
		}
		foreach (SpriteRenderer item in Hole1) {
			item.color = GameManager.Instance.SkinList [n].HoleColor1;
		}
		foreach (SpriteRenderer item in Hole2) {
			item.color = GameManager.Instance.SkinList [n].HoleColor2;
		}
		foreach (SpriteRenderer item in Gear) {
			item.color = GameManager.Instance.SkinList [n].GearColor;
		}
		foreach (SpriteRenderer item in HoleRound) {
			item.color = GameManager.Instance.SkinList [n].HoleRoundColor;
		}

	}
}

/*
 * When enabled, shows the player's points, the goal points and their difference as candy; 120
 * points against a goal of 100 shows 20.
 */
using UnityEngine;
using UnityEngine.UI;

public class sucesspanel : MonoBehaviour {
	PlayerScript P0;
	public Text myscore;
	public Text goal;
	public Text candy;
	// Use this for initialization
	void OnEnable () {
		P0 = GameObject.Find("Player").GetComponent<PlayerScript>();
		myscore.text = P0.Point.ToString();
		goal.text = P0.GoalPoint.ToString();
		candy.text = (P0.Point-P0.GoalPoint).ToString();
	}
}

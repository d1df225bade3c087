/*
 * Shows the stored best score in Label each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreLabel : MonoBehaviour {

	public Text Label;

	void Awake()
	{

	}

	void OnEnable()
	{
		Label.text = GameManager.Instance.BestScore.ToString ();
	}
	
}

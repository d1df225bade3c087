/*
 * Plays a short sequence of words in Label, each with a punch-scale and an optional sound, then
 * starts the player and hides OffTarget. OnEnable shows the first word and starts the first punch.
 * iTween calls whenDone when each punch ends, and whenDone advances i and starts the next punch,
 * so the chain runs through Words in order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class Textinfo {
	public string contents;
	public AudioClip sound;
}
public class TextTween : MonoBehaviour {

	public Text Label;
	int i = 0;

	public Vector3 PunchScale;
	public float t;

	public GameObject OffTarget;

	PlayerScript P0;

	public AudioSource audiosource;

	public Textinfo[] Words;

	void Awake()
	{
		P0 = GameObject.Find ("Player").GetComponent<PlayerScript> ();
	}

	void OnEnable()
	{
		i = 0;
		if(Words.Length > i)
			Label.text = Words[0].contents;

		StartCoroutine(TweenCor());
	}

	IEnumerator TweenCor()
	{
		iTween.PunchScale (gameObject, iTween.Hash (
			"amount", PunchScale,
			"time", t,
			"oncomplete", "whenDone"			
		));

		if (Words [i].sound != null)
			audiosource.PlayOneShot (Words [i].sound);

		yield return new WaitForSeconds (1f);


	}
	void whenDone()
	{
		i++;
		if (Words.Length > i)
		{
			Label.text = Words[i].contents;			
			if (Words [i].sound != null)
				audiosource.PlayOneShot (Words [i].sound);


			iTween.PunchScale (gameObject, iTween.Hash (
				"amount", PunchScale,
				"time", t,
				"oncomplete", "whenDone"			
			));
		}

		else
		{

			// Setting start lets items.Update begin counting pickup lifetimes.
			P0.start = true;
			OffTarget.SetActive (false);
		}
	}
}

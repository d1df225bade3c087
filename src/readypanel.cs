/*
 * Runs a four-step countdown each time the object is enabled. Each number object is shown in turn
 * with a one-second punch-scale tween and a sound, and the last step plays the second clip
 * instead. After the final second, it sets the player's start flag and hides OffTarget.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class readypanel : MonoBehaviour {

	public GameObject n1;
	public GameObject n2;
	public GameObject n3;
	public GameObject n4;
	public Vector3 PunchScale;
	public AudioSource audiosource;
	public AudioClip sound;
	public AudioClip sound2;
	public GameObject OffTarget;
	PlayerScript P0;

void Awake() {
	P0 = GameObject.Find("Player").GetComponent<PlayerScript>();
	n1.SetActive(true);
	n2.SetActive(false);
	n3.SetActive(false);
	n4.SetActive(false);
}
void OnEnable() {
	// Each countdown starts again from the first number.
	n1.SetActive(true);
	// The coroutine switches n2 and n3 off as it goes, so only n4 is still on after a run that
	// finished.
	n4.SetActive(false);
	StartCoroutine(TweenCor());
}

IEnumerator TweenCor() {
	iTween.PunchScale (n1, iTween.Hash ("amount", PunchScale, "time", 1));
	audiosource.PlayOneShot(sound);
	yield return new WaitForSeconds(1f);
	n1.SetActive(false);
	n2.SetActive(true);
	iTween.PunchScale (n2, iTween.Hash ("amount", PunchScale, "time", 1));
	audiosource.PlayOneShot(sound);
	yield return new WaitForSeconds(1f);
	n2.SetActive(false);
	n3.SetActive(true);
	iTween.PunchScale (n3, iTween.Hash ("amount", PunchScale, "time", 1));
	audiosource.PlayOneShot(sound);
	yield return new WaitForSeconds(1f);
	n3.SetActive(false);
	n4.SetActive(true);
	iTween.PunchScale (n4, iTween.Hash ("amount", PunchScale, "time", 1));
	audiosource.PlayOneShot(sound2);
	yield return new WaitForSeconds(1f);
	P0.start = true;
	OffTarget.SetActive(false);
}
}

/*
 * Animates the title logo and menu. Start hides every graphic at once, mutes the music, turns on
 * shield, starts ani, and loops g1 and g2 in opposite rotations. ani fades and punches in each
 * obj/obj2 pair with a matching sound, then fades in the rest, ramps the music up and pops each
 * button in turn before turning shield off. Skip jumps straight to that end state, and goOut fades
 * everything out over 0.9 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class logoAni : MonoBehaviour
{
	public List<Image> obj = new List<Image>();
	public List<Image> obj2 = new List<Image>();
	public List<AudioClip> sounds = new List<AudioClip>();

	public List<Image> fade1 = new List<Image>();
	public List<Image> btns = new List<Image>();
	public List<Text> fade2 = new List<Text>();

	public Image g1;
	public Image g2;

	public float rotateT1;
	public float rotateT2;

	public AudioSource bgm;
	public GameObject shield;

	void Start()
	{
		bgm.volume = 0;
		shield.SetActive(true);
		// obj2 is read with obj's index, so it needs at least as many entries as obj; sounds does
		// too in ani.
		for (int i = 0; i < obj.Count; i++) {
			obj [i].CrossFadeAlpha (0, 0, true);
			obj2 [i].CrossFadeAlpha (0, 0, true);

		}
		for (int i = 0; i < fade1.Count; i++) {
			fade1 [i].CrossFadeAlpha (0, 0, true);
		}
		for (int i = 0; i < fade2.Count; i++) {
			fade2 [i].CrossFadeAlpha (0, 0, true);

		}
		for (int i = 0; i < btns.Count; i++) {
			btns [i].CrossFadeAlpha (0, 0, true);
		}

		StartCoroutine (ani ());
		g1.CrossFadeAlpha (0, 0, true);
		g2.CrossFadeAlpha (0, 0, true);

		iTween.RotateAdd (g1.gameObject, iTween.Hash (
			"z", 360,
			"easetype", iTween.EaseType.linear,
			"looptype", "loop",
			"speed", rotateT1,
			"islocal", true
		));

		iTween.RotateAdd (g2.gameObject, iTween.Hash (
			"z", -360,
			"easetype", iTween.EaseType.linear,
			"looptype", "loop",
			"speed", rotateT2,
			"islocal", true
		));

	}

	IEnumerator ani()
	{
		for (int i = 0; i < obj.Count; i++) {
			// The last pair gets an extra 0.1-second pause before it appears.
			if (i.Equals (obj.Count - 1))
				yield return new WaitForSeconds (0.1f);
			GetComponent<AudioSource> ().PlayOneShot (sounds [i]);
			obj [i].CrossFadeAlpha (1, 0.5f, true);
			obj2 [i].CrossFadeAlpha (1, 0.5f, true);

			iTween.PunchScale (obj [i].gameObject, Vector3.one * 1.4f, 1f);
			iTween.PunchScale (obj2 [i].gameObject, Vector3.one * 1.4f, 1f);

			yield return new WaitForSeconds (0.5f);
		}

		g1.CrossFadeAlpha (1, 0.5f, true);
		g2.CrossFadeAlpha (1, 0.5f, true);

		for (int i = 0; i < fade1.Count; i++) {
			fade1 [i].CrossFadeAlpha (1, 0.5f, true);
		}
		for (int i = 0; i < fade2.Count; i++) {
			fade2 [i].CrossFadeAlpha (1, 0.5f, true);

		}
		// Runs alongside the button loop below, so the music rises while the buttons appear.
		StartCoroutine (volCo (0.3f));

		for (int i = 0; i < btns.Count; i++) {
			btns [i].CrossFadeAlpha (1, 0.5f, true);
			// Each button scales to 1.2 in 0.1 seconds, then a second tween, delayed 0.1 seconds,
			// brings it back to 1 over 0.2 seconds. Buttons start 0.1 seconds apart.
			iTween.ScaleTo (btns [i].gameObject, iTween.Hash (
				"scale", Vector3.one * 1.2f,
				"easetype", iTween.EaseType.easeOutSine,
				"looptype", iTween.LoopType.none,
				"time", 0.1f,
				"delay", 0,
				"islocal", true
			));
			iTween.ScaleTo (btns [i].gameObject, iTween.Hash (
				"scale", Vector3.one,
				"easetype", iTween.EaseType.easeInSine,
				"looptype", iTween.LoopType.none,
				"time", 0.2f,
				"delay", 0.1f,
				"islocal", true
			));
			yield return new WaitForSeconds (0.1f);
		}

		yield return new WaitForSeconds (0.5f);
		shield.SetActive(false);
	}

	IEnumerator volCo(float v)
	{
		// Starts at 0.1 and adds 0.001 per frame, so reaching 0.3 takes about 200 frames.
		float i = 0.1f;
		while (i < v) {
			i += 0.001f;
			bgm.volume = i;
			yield return null;
		}
	}
	public void Skip()
	{
		// Stopping all coroutines halts both ani and volCo, so the final values below are set
		// directly instead.
		StopAllCoroutines ();
		for (int i = 0; i < obj.Count; i++) {
			obj [i].CrossFadeAlpha (1, 0, true);
			obj2 [i].CrossFadeAlpha (1, 0, true);
			iTween.Stop (obj [i].gameObject);
			iTween.Stop (obj2 [i].gameObject);
			// Punch tweens stopped midway would leave the scale off, so it is reset to 1.
			obj [i].transform.localScale = Vector3.one;
			obj2 [i].transform.localScale = Vector3.one;
		}
		g1.CrossFadeAlpha (1, 0, true);
		g2.CrossFadeAlpha (1, 0, true);

		for (int i = 0; i < fade1.Count; i++) {
			fade1 [i].CrossFadeAlpha (1, 0, true);
		}
		for (int i = 0; i < fade2.Count; i++) {
			fade2 [i].CrossFadeAlpha (1, 0, true);

		}

		for (int i = 0; i < btns.Count; i++) {
			btns [i].CrossFadeAlpha (1, 0, true); 
			iTween.Stop (btns [i].gameObject);
			btns [i].transform.localScale = Vector3.one;
		}
		StopCoroutine (volCo(0.3f));
		bgm.volume = 0.3f;
		shield.SetActive(false);
	}

	public void goOut()
	{
		shield.SetActive(true);
		for (int i = 0; i < btns.Count; i++) {
			btns [i].CrossFadeAlpha (0, 0.9f, true); 
		}

		for (int i = 0; i < obj.Count; i++) {
			obj [i].CrossFadeAlpha (0, 0.9f, true);
			obj2 [i].CrossFadeAlpha (0, 0.9f, true);

		}
		g1.CrossFadeAlpha (0, 0.9f, true);
		g2.CrossFadeAlpha (0, 0.9f, true);

		for (int i = 0; i < fade1.Count; i++) {
			fade1 [i].CrossFadeAlpha (0, 0.9f, true);
		}


		for (int i = 0; i < fade2.Count; i++) {
			fade2 [i].CrossFadeAlpha (0, 0.9f, true);
		}


	}
}

/*
 * Punches Target's scale from 1 each time this object is enabled, running even while timeScale is
 * 0, and stops the tween on disable.
 */
using UnityEngine;

public class PunchTween : MonoBehaviour {

	public GameObject Target;

	public Vector3 PunchScale;
	public float t;

	void OnEnable()
	{
		Target.transform.localScale = Vector3.one;
		iTween.PunchScale (Target, iTween.Hash (
			"amount", PunchScale,
			"time", t,
			"ignoretimescale",true
		));		
	}
	void OnDisable()
	{
		iTween.Stop (Target);
	}
}

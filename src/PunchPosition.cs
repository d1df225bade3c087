/*
 * On enable, resets Target to its local origin, moves it to local y yy over t seconds with a
 * rotation shake, and fades img; disabling stops its tweens.
 */
using UnityEngine;
using UnityEngine.UI;
public class PunchPosition : MonoBehaviour
{

	public GameObject Target;
	public float yy;
	public float t;
	public Image img;
	void OnEnable ()
	{

		Target.transform.localPosition = Vector3.zero;
		iTween.MoveTo (Target, iTween.Hash ("y", yy, "time", t, "islocal", true, "ignoretimescale", true));
		if(img !=null){
			img.CrossFadeAlpha(0,1,true);
		}
		iTween.ShakeRotation(Target,new Vector3 (0,90,0),2f);
	}

	void OnDisable ()
	{
		iTween.Stop (Target);
	}



}

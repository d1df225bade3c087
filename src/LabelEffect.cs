/*
 * Shows a message that pops in at its original alpha and fades out, with an optional image
 * following the same fade and an optional relative move. Start records the starting alpha and
 * position and hides both graphics; each CrossFade call restarts the effect from that recorded
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelEffect : MonoBehaviour {

	public Text Label;
	public float StartAlpha;
	public float StartAlpha2;
	public Image img;

	public float T;
	public bool ignoreT;

	Vector3 startpos;
	public Vector3 targetpos;
	public float moveT;
	public bool movetween;

	void Start()
	{
		StartAlpha = Label.color.a;
		startpos = transform.position;
		Label.CrossFadeAlpha(0,0,true);

		if(img!=null)
		{
			StartAlpha2 = img.color.a;
			img.CrossFadeAlpha(0,0,true);
		}
	}

	public void CrossFade(string n)
	{
		iTween.Stop(gameObject);
		// Only y and z return to the start; x keeps its current value.
		transform.position = new Vector3(transform.position.x,startpos.y,startpos.z);
		Label.text = n;
		Label.CrossFadeAlpha(StartAlpha,0,true);
		Label.CrossFadeAlpha(0,T,ignoreT);
		if(img!=null)
		{
			img.CrossFadeAlpha(StartAlpha2,0,true);
			img.CrossFadeAlpha(0,T,ignoreT);
		}

		if(movetween)
		{
			iTween.Stop(gameObject);

			iTween.MoveAdd(gameObject,targetpos,moveT);
		}



	}
}

/*
 * Loads the scene named in SceneName after an optional one-shot sound. When isPunch is set, the
 * load waits until iTween finishes the punch-scale and sends the whenDone message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour {

	public string SceneName;

	public Vector3 PunchScale;
	public float t;

	public AudioSource audiosource;
	public AudioClip sound;

	public float vol;

	public bool isPunch;


	void Start()
	{

	}

	public void load()
	{
		if (audiosource != null) {
			audiosource.PlayOneShot (sound,vol);
		}
		if (isPunch) {
			iTween.PunchScale (gameObject, iTween.Hash (
				"amount", PunchScale,
				"time", t,
				"oncomplete", "whenDone"
			));
		} else {
			whenDone ();
		}
	}

	void whenDone()
	{
		SceneManager.LoadScene(SceneName);
	}
}

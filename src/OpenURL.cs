using UnityEngine;

public class OpenURL : MonoBehaviour {
	public string urlForAndroid;
	public string urlForIOS;
	private string url;
	public void Open () {
		url = urlForAndroid;
		Application.OpenURL (url);
	}
}

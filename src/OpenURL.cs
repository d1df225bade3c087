using UnityEngine;

public class OpenURL : MonoBehaviour {
	public string urlForAndroid;
	public string urlForIOS;
	private string url;
	public void Open () {
#if UNITY_IOS
		url = urlForIOS;
#else
		url = urlForAndroid;
#endif
		Application.OpenURL (url);
	}
}

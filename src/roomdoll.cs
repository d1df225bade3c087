using UnityEngine;
using UnityEngine.UI;

public class roomdoll : MonoBehaviour {

	public int DollNum;
	public Image img;
	public Text namelabel;
	// Use this for initialization
	void OnEnable () {
		img.SetNativeSize ();
		// DollNum 1 to 73 is checked against mydoll, and 74 and up against mySpdoll. Toys not
		// owned become a black silhouette with a hidden name.
		if (DollNum < 74) {
			if (!GameManager.Instance.mydoll.Contains(DollNum)) {
				img.color = Color.black;
				namelabel.color = Color.clear;
			}
		}
		else if (!GameManager.Instance.mySpdoll.Contains(DollNum)) {
			img.color = Color.black;
			namelabel.color = Color.clear;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

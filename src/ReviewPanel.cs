/*
 * Shows Target once after stage 9, storing a flag so later enables skip it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class ReviewPanel : MonoBehaviour {
	public GameObject Target;
	void OnEnable () {
		if (GameManager.Instance.StageN > 9&&!ObscuredPrefs.GetBool ("isreviewed",false)) {
			Target.SetActive(true);
			ObscuredPrefs.SetBool("isreviewed",true);
		}
	}
}

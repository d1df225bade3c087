using UnityEngine;

/// <summary>
/// Hides Target as soon as this object awakes, whatever its state in the scene.
/// </summary>
public class StartOff : MonoBehaviour {

	public GameObject Target;

	void Awake()
	{
		Target.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}

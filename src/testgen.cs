/*
 * At start, creates one copy of obj for each sprite in dolls. Each copy is named after its sprite,
 * parented to this object, and given that sprite on its SpriteRenderer, so obj needs that
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class testgen : MonoBehaviour {

	public GameObject obj;
	public List<Sprite> dolls = new List<Sprite>();


	void Awake () {
	
	}

	// Use this for initialization
	void Start () {
		Gen ();
	}
	
	void Gen () {
		for (int i = 0; i < dolls.Count; i ++) {
			//__Create
			GameObject temp = Instantiate (obj, Vector3.zero, Quaternion.identity);
			//__Name
			temp.name = dolls[i].name;
			//__ParentSet
			temp.transform.parent = transform;
			//__spriteSetting
			temp.GetComponent<SpriteRenderer>().sprite = dolls[i];
		}
	}
}

/*
 * Stores the chosen skin number on the shared game manager, then loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class Theme : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}

	public void SetTheme (int skinNumber)
	{
		GameManager.Instance.SkinNumber = skinNumber;
		SceneManager.LoadScene ("title");
	}
}

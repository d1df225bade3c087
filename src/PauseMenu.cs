/*
 * Pauses the game while enabled by setting timeScale to 0 and the mixer's Master parameter to -80,
 * then restores 0 and timeScale 1 on disable. Each toggle writes its flag to GameManager, has it
 * reapply volumes, and swaps between a pair of on and off objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class PauseMenu : MonoBehaviour {

	public Toggle fx;
	public Toggle bgm;

	public AudioMixer Mixer;

	public GameObject bgm1;
	public GameObject bgm2;
	public GameObject fx1;
	public GameObject fx2;

	void OnEnable()
	{
		Time.timeScale = 0;
		fx.isOn = GameManager.Instance.FXON;
		bgm.isOn = GameManager.Instance.BGMON;
		Mixer.SetFloat("Master",-80);

		bgm1.SetActive(bgm.isOn);
		bgm2.SetActive(!bgm.isOn);
		fx1.SetActive(fx.isOn);
		fx2.SetActive(!fx.isOn);
	}

	void OnDisable()
	{
		
		Mixer.SetFloat("Master",0);
		Time.timeScale = 1;

	}

	void Awake()
	{

	}
	public void fxonfoff(bool value)
	{
		GameManager.Instance.FXON = value;
		GameManager.Instance.SetVol();
		fx1.SetActive(value);
		fx2.SetActive(!value);


	}

	public void bgmonfoff(bool value)
	{
		GameManager.Instance.BGMON = value;
		GameManager.Instance.SetVol();
		bgm1.SetActive(value);
		bgm2.SetActive(!value);

	}
}

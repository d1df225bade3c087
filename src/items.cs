/*
 * A timed pickup that takes a random type each time it is enabled, skipping any type listed in the
 * player's itemdone. It deactivates itself after deadTime seconds of play.
 */
using UnityEngine;
using UnityEngine.UI;

public class items : MonoBehaviour {

	public itemType itemtype;
	public Sprite random;
	public Sprite power;
	public Sprite moreTime;
	public Sprite guide;


	public SpriteRenderer image;

	public float deadTime;
	float localT = 0;

	float localT2 = 0;
	public SpriteRenderer sprite;
	Color baseColor;

	PlayerScript P0;
	void Awake()
	{
		baseColor = sprite.color;
		P0 = GameObject.Find ("Player").GetComponent<PlayerScript>();
	}
	void OnEnable()
	{
		int seed;
		do{
			seed = Random.Range (0, 4);
		}
		while(P0.itemdone.Contains(seed));

		switch (seed) {
		case 0:
			image.sprite = power;
			itemtype = itemType.power;
			break;
		case 1:
			image.sprite = moreTime;
			itemtype = itemType.moreTime;
			break;
		case 2:
			itemtype = itemType.guide;
			image.sprite = guide;
			break;
		case 3:
			image.sprite = random;
			itemtype = itemType.random;
			break;
		}
		localT = 0;
		localT2 = 0;
		// A pickup that went while hidden by the blink shows again.
		baseColor.a = 1;
		sprite.color = baseColor;

	
	}
	
	// Update is called once per frame
	void Update () {
		// Lifetime only advances once the player has started.
		if (P0.start)
			localT += Time.deltaTime;
		if (localT > deadTime) {
			gameObject.SetActive(false);
		}
		// In the last two seconds the sprite blinks on a 0.2-second cycle: visible while localT2
		// is up to 0.1, hidden from 0.1 to 0.2, then localT2 resets. With deadTime 10, blinking
		// starts at localT 8.
		if (localT + 2 >= deadTime) {
			localT2 += Time.deltaTime;

			if (localT2 > 0.1f) {
				baseColor.a = 0;
				if (localT2 > 0.2f) {
					localT2 = 0;
				}
			} else {
				baseColor.a = 1;
			}
			sprite.color = baseColor;
				
		}
	}
}

/*
 * Lays out the collection room on Awake. It fills dolname with display names, then gives each
 * roomdoll in dols a 1-based number, a grid position, a sprite and a name, all matched by list
 * index. Rows hold 30 toys each, spaced 550 units apart, and each row sits 600 units below the one
 * before, up to three rows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class testsetstage : MonoBehaviour {

	public List<roomdoll> dols = new List<roomdoll>();
	public List<Sprite> dolls = new List<Sprite>();
	/// <summary>
	/// naming appends to this list, so any names already set in the Inspector come first and shift
	/// the index match.
	/// </summary>
	public List<string> dolname = new List<string>();

	void Awake () {
		naming ();
		// The same index i reads dolls and dolname, so both lists need at least as many entries as
		// dols.
		for (int i = 0; i < dols.Count; i ++) {
			// DollNum is 1-based: index 0 gets 1, so index 73 and later use the special list in
			// roomdoll.
			dols[i].DollNum = (i+1);
			// Example: index 45 falls in the second row, at x = (45-30)*550 = 8250 and y = -600.
			if (i < 30) {
				dols[i].transform.localPosition = new Vector3(i*550, 0, 0);
			}
			else if (i < 60) {
				dols[i].transform.localPosition = new Vector3((i-30)*550, -600, 0);
			}
			else if (i < 90) {
				dols[i].transform.localPosition = new Vector3((i-60)*550, -1200, 0);
			}
			// From index 90 on, no branch matches, so the toy keeps whatever position it already
			// had.
			dols[i].img.sprite = dolls[i];
			dols[i].namelabel.text = dolname[i];
		}
	}
	

	/// <summary>
	/// Adds 90 names in display order; index 0 belongs to the toy with DollNum 1.
	/// </summary>
	void naming () {
		dolname.Add ("gd bear");
		dolname.Add ("big bear");
		dolname.Add ("old bear");
		dolname.Add ("pink rab");
		dolname.Add ("orange rab");
		dolname.Add ("rat");
		dolname.Add ("green rat");
		dolname.Add ("olive");
		dolname.Add ("oldive");
		dolname.Add ("mad donut");
		dolname.Add ("eaten donut");
		dolname.Add ("smile donut");
		dolname.Add ("melhigh");
		dolname.Add ("mellow");
		dolname.Add ("green fur");
		dolname.Add ("purple fur");
		dolname.Add ("red fur");
		dolname.Add ("pink rib");
		dolname.Add ("ribbon rib");
		dolname.Add ("blue rib");
		dolname.Add ("gumi a");
		dolname.Add ("gumi b");
		dolname.Add ("gumi c");
		dolname.Add ("gumi d");
		dolname.Add ("gumi b+a");
		dolname.Add ("gumi a+b");
		dolname.Add ("gumi d+c");
		dolname.Add ("gumi c+d");
		dolname.Add ("ali a");
		dolname.Add ("ali b");
		dolname.Add ("ali c");
		dolname.Add ("ali d");
		dolname.Add ("mhanty");
		dolname.Add ("whanty");
		dolname.Add ("doggy");
		dolname.Add ("mad doggy");
		dolname.Add ("gumi ali");
		dolname.Add ("fish ali");
		dolname.Add ("ali ali");
		dolname.Add ("pinata");
		dolname.Add ("finger");
		dolname.Add ("dino");
		dolname.Add ("billy");
		dolname.Add ("lob");
		dolname.Add ("hodu");
		dolname.Add ("cri");
		dolname.Add ("sasami");
		dolname.Add ("angry carp");
		dolname.Add ("tan");
		dolname.Add ("sa");
		dolname.Add ("overwatch");
		dolname.Add ("sweet penguin");
		dolname.Add ("mad holse");
		dolname.Add ("mad bunny");
		dolname.Add ("lion");
		dolname.Add ("jok");
		dolname.Add ("nya");
		dolname.Add ("butter");
		dolname.Add ("nana");
		dolname.Add ("oni");
		dolname.Add ("moni");
		dolname.Add ("giri");
		dolname.Add ("rab");
		dolname.Add ("cursed doll");
		dolname.Add ("otuki");
		dolname.Add ("jeff");
		dolname.Add ("halubang");
		dolname.Add ("hello");
		dolname.Add ("crazy");
		dolname.Add ("robo");
		dolname.Add ("snail");
		dolname.Add ("shrooms");
		dolname.Add ("um");
		dolname.Add ("pina bear");
		dolname.Add ("sick bear");
		dolname.Add ("sick rab");
		dolname.Add ("scary rab");
		dolname.Add ("angel rib");
		dolname.Add ("mad rat");
		dolname.Add ("city rat");
		dolname.Add ("hello earth");
		dolname.Add ("ponata");
		dolname.Add ("puddin");
		dolname.Add ("nyang");
		dolname.Add ("butterfly");
		dolname.Add ("shy nana");
		dolname.Add ("goro");
		dolname.Add ("naked dinger");
		dolname.Add ("dinger");
		dolname.Add ("ah");
	}
}

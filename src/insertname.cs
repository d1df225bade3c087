/*
 * Gives display names to dolls at startup. Start fills dolname with a fixed list of 90 names, then
 * copies them onto the Doll objects in dols by position. Because names() appends, any entries
 * already serialized in dolname in the inspector stay in front and shift every assignment by their
 * count.
 */
using System.Collections.Generic;
using UnityEngine;


public class insertname : MonoBehaviour
{
    public List<Doll> dols = new List<Doll>();
    public List<string> dolname = new List<string>();
    // Start is called before the first frame update
    void Start()
    {
        names();
        // Pairing is purely by index: dols[0] gets "gd bear", dols[1] gets "big bear", and
        // dols[89] gets "ah". If dols holds more than 90 entries, dolname[i] throws once i reaches
        // 90; with fewer dolls, the extra names are simply not used.
        for (int i = 0; i < dols.Count; i++)
        {
            dols[i].DollName = dolname[i];
        }
    }

     /// <summary>
     /// The order of these calls is the mapping itself, so inserting, removing or reordering a name
     /// renames every doll after that point. Because the method appends, it must run only once per
     /// list, as Start does.
     /// </summary>
     void names() {
        dolname.Add("gd bear");
        dolname.Add("big bear");
        dolname.Add("old bear");
        dolname.Add("pink rab");
        dolname.Add("orange rab");
        dolname.Add("rat");
        dolname.Add("green rat");
        dolname.Add("olive");
        dolname.Add("oldive");
        dolname.Add("mad donut");
        dolname.Add("eaten donut");
        dolname.Add("smile donut");
        dolname.Add("melhigh");
        dolname.Add("mellow");
        dolname.Add("green fur");
        dolname.Add("purple fur");
        dolname.Add("red fur");
        dolname.Add("pink rib");
        dolname.Add("ribbon rib");
        dolname.Add("blue rib");
        dolname.Add("gumi a");
        dolname.Add("gumi b");
        dolname.Add("gumi c");
        dolname.Add("gumi d");
        dolname.Add("gumi b+a");
        dolname.Add("gumi a+b");
        dolname.Add("gumi d+c");
        dolname.Add("gumi c+d");
        dolname.Add("ali a");
        dolname.Add("ali b");
        dolname.Add("ali c");
        dolname.Add("ali d");
        dolname.Add("mhanty");
        dolname.Add("whanty");
        dolname.Add("doggy");
        dolname.Add("mad doggy");
        dolname.Add("gumi ali");
        dolname.Add("fish ali");
        dolname.Add("ali ali");
        dolname.Add("pinata");
        dolname.Add("finger");
        dolname.Add("dino");
        dolname.Add("billy");
        dolname.Add("lob");
        dolname.Add("hodu");
        dolname.Add("cri");
        dolname.Add("sasami");
        dolname.Add("angry carp");
        dolname.Add("tan");
        dolname.Add("sa");
        dolname.Add("overwatch");
        dolname.Add("sweet penguin");
        dolname.Add("mad holse");
        dolname.Add("mad bunny");
        dolname.Add("lion");
        dolname.Add("jok");
        dolname.Add("nya");
        dolname.Add("butter");
        dolname.Add("nana");
        dolname.Add("oni");
        dolname.Add("moni");
        dolname.Add("giri");
        dolname.Add("rab");
        dolname.Add("cursed doll");
        dolname.Add("otuki");
        dolname.Add("jeff");
        dolname.Add("halubang");
        dolname.Add("hello");
        dolname.Add("crazy");
        dolname.Add("robo");
        dolname.Add("snail");
        dolname.Add("shrooms");
        dolname.Add("um");
        dolname.Add("pina bear");
        dolname.Add("sick bear");
        dolname.Add("sick rab");
        dolname.Add("scary rab");
        dolname.Add("angel rib");
        dolname.Add("mad rat");
        dolname.Add("city rat");
        dolname.Add("hello earth");
        dolname.Add("ponata");
        dolname.Add("puddin");
        dolname.Add("nyang");
        dolname.Add("butterfly");
        dolname.Add("shy nana");
        dolname.Add("goro");
        dolname.Add("naked dinger");
        dolname.Add("dinger");
        dolname.Add("ah");
    }
}

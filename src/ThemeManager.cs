/*
 * Sets up the theme picker from the unlocked machine ids on the shared game manager. Awake grants
 * ids 5 to 8 from the doll counts before Start reads them to lock buttons and drop one of the
 * first two pages.
 */
using System.Collections.Generic;
using UnityEngine.UI.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class ThemeManager : MonoBehaviour
{
    public HorizontalScrollSnap snapScript;
    private int hiddenTapCount;
    public List<Button> themes = new List<Button>();

    void Awake()
    {
        if (GameManager.Instance.mySpdoll.Count > 0)
        {
            GameManager.Instance.myMachine.Add(5);
        }
        // Counts above 19, 39 and 72 mean 20, 40 and 73 dolls unlock ids 6, 7 and 8.
        if (GameManager.Instance.mydoll.Count > 19)
        {
            GameManager.Instance.myMachine.Add(6);
        }
        if (GameManager.Instance.mydoll.Count > 39)
        {
            GameManager.Instance.myMachine.Add(7);
        }
        if (GameManager.Instance.mydoll.Count > 72)
        {
            GameManager.Instance.myMachine.Add(8);
        }


    }
    // Use this for initialization
    void Start()
    {
        // Button index equals machine id from 2 upward.
        for (int m = 2; m < themes.Count; m++)
        {
            if (!GameManager.Instance.myMachine.Contains(m))
            {
                themes[m].interactable = false;
            }
        }
        // Only one of the first two pages remains.
        if (GameManager.Instance.myMachine.Contains(0))
        {
            snapScript.RemoveChild(1, out snapScript.ChildObjects[1]);
            Destroy(themes[1].gameObject);

        }
        else
        {
            snapScript.RemoveChild(0, out snapScript.ChildObjects[0]);
            Destroy(themes[0].gameObject);
        }
    }
    public void hidden()
    {
        if (!GameManager.Instance.myMachine.Contains(9))
        {
            hiddenTapCount++;
            // Unlocks id 9 on the fifth tap, saves, then scrolls to the end.
            if (hiddenTapCount.Equals(5))
            {
                GameManager.Instance.myMachine.Add(9);
                themes[9].interactable = true;
                GameManager.Instance.Save();
                snapScript.gameObject.GetComponent<ScrollRect>().normalizedPosition = Vector2.one;
            }
        }

    }
}

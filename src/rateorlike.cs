/*
 * Random.Range(0, 2) returns 0 or 1, so on start exactly one of target1 and target2 is shown, each
 * half the time.
 */
using UnityEngine;
using UnityEngine.UI;
public class rateorlike : MonoBehaviour
{
    public GameObject target1;
    public GameObject target2;
    void Start()
    {
        if (Random.Range(0, 2).Equals(0))
        {
            target1.SetActive(true);
            target2.SetActive(false);
        }
        else
        {
            target2.SetActive(true);
            target1.SetActive(false);
        }
    }

}

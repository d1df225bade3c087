/*
 * Punches its object 5 units along y over one second when kick is called.
 */
using UnityEngine;


public class Kick : MonoBehaviour
{


    void Start()
    {

    }

    public void kick()
    {
        iTween.PunchPosition(this.gameObject, iTween.Hash("y", 5, "time", 1));
    }

}

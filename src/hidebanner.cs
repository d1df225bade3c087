using UnityEngine;

public class hidebanner : MonoBehaviour
{
    bool done;
    // Start is called before the first frame update
    void Start()
    {
        done = false;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Runs once, after the first frame's Update calls; done stops any repeat.
        if (!done)
        {
            GameManager.Instance.ShowBanner(false);
            done = true;
        }
    }
}

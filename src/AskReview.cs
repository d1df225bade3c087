/*
 * Opens the store link in AndReviewURL, logs, then deactivates Target when Review runs.
 */
using UnityEngine;

public class AskReview : MonoBehaviour {
    public string AndReviewURL;
    public string IOSReviewURL;

    public GameObject Target;

    public void Review() {
        Application.OpenURL(AndReviewURL);
        Debug.Log("done");
        Target.SetActive(false);
    }
}

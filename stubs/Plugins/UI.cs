// Stand-ins for two UI plug-ins: the screenshot-sharing component and the horizontal scroll snap.
using UnityEngine;

public class UniShare : MonoBehaviour
{
    public void TakeScreenshotAndShare() => Debug.Log("share: the screen is shared");
}

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public GameObject[] ChildObjects;

        // Takes the child out of the scroll content and hands it back.
        public void RemoveChild(int index, out GameObject childRemoved)
        {
            childRemoved = ChildObjects[index];
            childRemoved.transform.SetParent(null);
        }
    }
}

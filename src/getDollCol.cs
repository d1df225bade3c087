using UnityEngine;
using UnityEngine.UI;
public class getDollCol : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Regular plus special dolls over a fixed 90, so 12 and 3 show as "15/90".
        GetComponent<Text>().text = (GameManager.Instance.mydoll.Count + GameManager.Instance.mySpdoll.Count) +"/90";
    }

}

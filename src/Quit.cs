/*
 * Closes the running application whenever its quit method is called.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
    public void quit()
    {
        Application.Quit();
    }
}

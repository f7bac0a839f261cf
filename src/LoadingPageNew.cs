/*
 * Shows or hides its own object when Open or Close is called.
 */
using UnityEngine;

public class LoadingPageNew : MonoBehaviour
{
    public void Open()
    {
        this.gameObject.SetActive(true);
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}

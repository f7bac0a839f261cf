/*
 * Open activates and Close deactivates the object this component sits on.
 */
using UnityEngine;

public class StorePage : MonoBehaviour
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

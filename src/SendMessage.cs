/*
 * At Start, invokes the method named message on this object's components.
 */
using UnityEngine;

public class SendMessage : MonoBehaviour
{
    public string message;

    void Start ()
    {
        gameObject.SendMessage (message);
    }

    void Update ()
    {
    }
}

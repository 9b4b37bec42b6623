/*
 * Removes its game object 2.5 seconds after the object starts.
 */
using UnityEngine;

public class DelayedDestroy : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject, 2.5f);
    }
}

/*
 * Destroys the GameObject it is attached to as soon as the component wakes.
 */
using UnityEngine;

public class DestroyOnStart : MonoBehaviour
{
    void Awake()
    {
        Destroy(this.gameObject);
    }
}

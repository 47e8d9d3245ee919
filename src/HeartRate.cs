/*
 * Declares an empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class HeartRate : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}

/*
 * Spins the object about its Y axis at 70 degrees per second.
 */
using UnityEngine;

public class SturmRun : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0, 70 * Time.deltaTime, 0);
    }
}

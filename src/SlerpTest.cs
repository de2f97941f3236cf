/*
 * Orbits the object about the target's vertical axis with horizontal mouse movement, at a fixed
 * distance.
 */
using UnityEngine;

public class SlerpTest : MonoBehaviour
{
    public Transform target;
    public float distance = 10;
    public float sensitivity = 3f;

    private Vector3 offset;
    void Start()
    {
        // Keeps the current direction from the target but rescales it to distance.
        offset = (transform.position - target.position).normalized * distance;

        transform.position = target.position + offset;
    }

    void Update()
    {
        Quaternion horRot = Quaternion.AngleAxis(Input.GetAxis("Mouse X") * sensitivity, Vector3.up);
        offset = horRot * offset;

        // The same yaw turns the object itself, so it keeps facing the same way relative to the
        // target.
        transform.rotation = horRot * transform.rotation;
        transform.position = target.position + offset;
    }
}

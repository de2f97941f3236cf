/*
 * Pushes a Rigidbody straight away from the object named "Player" when a hit lands.
 */
using UnityEngine;

public class PunchingDummy : MonoBehaviour
{

    Rigidbody rb;

    Transform player;

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        player = GameObject.Find("Player").transform;
    }

    public void CaneHit(int damage)
    {
        Vector3 forceDir = player.position - transform.position;
        forceDir = -forceDir.normalized;

        // Clearing velocity keeps earlier motion out; damage 2 gives force 600.
        rb.velocity = Vector3.zero;

        rb.AddForce(forceDir * (300 * damage));
    }
}

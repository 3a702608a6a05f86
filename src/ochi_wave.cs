/*
 * Projectile that moves along its own forward at 20 units per second and is destroyed after 2
 * seconds or on touching an object named wall.
 */
using UnityEngine;

public class ochi_wave : MonoBehaviour {
    private Rigidbody rb;
    Vector3 zVel;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        Invoke("dest", 2f);
    }
    // Update is called once per frame
    void Update()
    {

    }
    void FixedUpdate()
    {
        zVel = Vector3.forward * 20;
        // TransformDirection turns local forward into world space, so the object travels the way
        // it faces.
        rb.velocity = transform.TransformDirection(zVel);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "wall")
        {
            dest();
        }
        
    }

	void dest(){Destroy(gameObject);}

}

/*
 * Physics test: each fixed step pushes the rigidbody forward by ff and up by upf, then logs its
 * speed.
 */
using UnityEngine;

public class ribodyTest : MonoBehaviour {

    public float upf = 20;
    public float ff = 21;

	void Start () {
	}

    void Update()
    {
    }

	void FixedUpdate () {
        rigidbody.AddForce(transform.forward * ff);
        rigidbody.AddForce(Vector3.up * upf);

        Debug.Log(rigidbody.velocity.magnitude);
	}
}

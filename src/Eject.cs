/*
 * Launches a rigidbody once at start, turning gravity on and applying the force and torque. The
 * editor draws the force direction as a unit-length red line.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Eject : MonoBehaviour {
	
	public Vector3 force;
	public Vector3 torque;
	
	void Start () {
		rigidbody.useGravity = true;
		rigidbody.AddForce(force);
		rigidbody.AddTorque(torque);
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		Gizmos.DrawLine(transform.position, transform.position + force.normalized);
	
	}
}

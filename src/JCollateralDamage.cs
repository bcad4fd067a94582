/*
 * A hard hit knocks this object loose. It lifts the object by yOffset and makes its body
 * non-kinematic.
 */
using UnityEngine;

public class JCollateralDamage : MonoBehaviour {
	
	public float forceFactor = 20.0f;
	public float yOffset = 0.5f;
	public float impactFactor = 5.0f;
	void OnCollisionEnter(Collision col) {
		// This runs only for hits faster than impactFactor.
		if(col.relativeVelocity.magnitude>impactFactor){
			Vector3 translate = transform.position;
			translate.y += yOffset;
			
			Vector3 forcePosition = col.contacts[0].point;
			forcePosition.y += yOffset;	// I'm lazy
						
			transform.position = translate;
			rigidbody.isKinematic = false;
			rigidbody.AddForceAtPosition(col.relativeVelocity * forceFactor, forcePosition);
			// An upward push equal to the impact speed is added.
			rigidbody.AddForce(Vector3.up * col.relativeVelocity.magnitude);
			
			// Removing only this component means the object reacts once.
			Destroy(this);
		}
	}
}

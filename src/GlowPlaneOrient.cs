using UnityEngine;

/// Plane Glow Orientation Script 
public class GlowPlaneOrient : MonoBehaviour {

	public Camera m_Camera; // Assign your Main Camera

	void Start () {
		
		// Falls back to the main camera when none is assigned.
		if(!m_Camera)
			m_Camera = Camera.main;
	}

	void Update () {
		// Rotate to face the camera
		transform.rotation = Quaternion.LookRotation(-m_Camera.transform.forward, m_Camera.transform.up);	
		float dx=Vector3.SqrMagnitude(m_Camera.transform.position - transform.position);
		transform.GetChild(0).renderer.material.color = new Color(0f,0f,0f,dx*0f); 
	}
}

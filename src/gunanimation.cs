using UnityEngine;

/// <summary>
/// Plays the "reload1" clip on the assigned Animation every frame, so the reload loops for as long
/// as this object is active.
/// </summary>
public class gunanimation : MonoBehaviour {
	public Animation animat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		animat.Play("reload1");
	}
}

using UnityEngine;

/// <summary>
/// Brings the gun selection title, home and play buttons in one after another, at 0.4, 0.9 and 1.6
/// seconds.
/// </summary>
public class gunselanim : MonoBehaviour {
	public GameObject title,home,play;
	// Use this for initialization
	void Start () {
		// ScaleFrom starts the title at zero size and springs it up to the scale it was given in
		// the scene.
		iTween.ScaleFrom(title, iTween.Hash("x", 0, "y", 0,"delay",.4 ,"easetype", iTween.EaseType.spring));
		// MoveFrom starts home at x -1500 and play at x 2000 and springs both back to their scene
		// positions.
		iTween.MoveFrom(home, iTween.Hash("x", -1500, "delay",.9 ,"easetype", iTween.EaseType.spring));
		iTween.MoveFrom(play, iTween.Hash("x", 2000, "delay",1.6 ,"easetype", iTween.EaseType.spring));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

/// <summary>
/// Same entrance as on the gun screen, but with only a title and a home button.
/// </summary>
public class levelselanim : MonoBehaviour {
	public GameObject title,home;
	// Use this for initialization
	void Start () {
		iTween.ScaleFrom(title, iTween.Hash("x", 0, "y", 0,"delay",.4 ,"easetype", iTween.EaseType.spring));
		iTween.MoveFrom(home, iTween.Hash("x", -1500, "delay",.9 ,"easetype", iTween.EaseType.spring));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

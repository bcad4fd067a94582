using UnityEngine;

public class ScoreManager : MonoBehaviour
{

    /// <summary>
    /// Shared by every instance and kept across scene loads; ballDestroy adds to it directly.
    /// </summary>
    public static int score = 0;	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		
	}
}

/*
 * Awards points: giveScore is 20 when level equals 2 and 10 otherwise.
 */
using UnityEngine;

public class ballDestroy : MonoBehaviour {

	private int level;
	private int giveScore;
	private int score;

	void Start () {
		if(level == 2)
		{
			giveScore = 20;
		}
		else
		{
			giveScore = 10;
		}
	}

	void ScoreOnDestroy()
	{
		ScoreManager.score += giveScore;
		// The reward also goes into the saved Score preference, which starts at 0.
		PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score")+giveScore);
	}
	void Update () {
	}
}

/*
 * Plays the level intro: a popup, then Robo, then the Vehicle, then a second popup with a play
 * button.
 */
using UnityEngine;

public class LevelStartAnims : MonoBehaviour {

	public GameObject Robo;
	public GameObject Vehicle;
	public GameObject text1,text2;
	public GameObject popup;
	public GameObject switchbtn,playbtn;
	
	// Use this for initialization
	void Start () 
	{
		Robo.SetActive(false);
		Vehicle.SetActive(false);
		text1.SetActive(true);
		popup.SetActive (true);
		switchbtn.SetActive (true);
		playbtn.SetActive (false);
		text2.SetActive (false);
		
	}
	
	/// <summary>
	/// Called from the switch button. This step starts the timed chain: Robo appears and is swapped
	/// for the Vehicle 1.2 seconds later.
	/// </summary>
	public void SwitchRoboBtnAction () 
	{
		popup.SetActive (false);
		text1.SetActive(false);
		switchbtn.SetActive (false);
		Robo.SetActive(true);
		Invoke ("SetRoboOff",1.2f);
		
	}
	void SetRoboOff()
	{
		Robo.SetActive(false);
		Vehicle.SetActive (true);
		// The second popup with the play button follows 1.5 seconds after the Vehicle appears.
		Invoke("SecondPopup",1.5f);
	}
	void SecondPopup()
	{
		popup.SetActive (true);
		text2.SetActive(true);
		playbtn.SetActive(true);
	}
	public void PlayBtnAction()
	{
		popup.SetActive (false);
		playbtn.SetActive(false);
		text2.SetActive(false);
		// LEVEL1 is stored in Loading.levelName before the Loading scene loads.
		Loading.levelName = "LEVEL1";
		Application.LoadLevel("Loading");
	}
}

/*
 * Keeps one object alive across scene loads, reachable through the static mee. It requests an
 * interstitial, loads the Menu scene and manages ad display.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

public class GameConfigs : MonoBehaviour {

	public static bool LoadedNextScene = false;
	
	public static GameConfigs mee = null;
	bool needMenuAd = false;
	int ourad = 0;
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		mee = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The interstitial is requested before the Menu scene loads.
		Invoke("RequestAdmob", 0.1f);
		Invoke ("LoadMenu", 0.2f);		
			
			// A missing key marks the first launch, and ShowAd reads that marker.
			if(!PlayerPrefs.HasKey("isFirstTimeLaunch"))
			{	
				PlayerPrefs.SetInt ("isFirstTimeLaunch", 1);
			}
	
	}	

	public void ShowMoreGames()
	{

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Developer");

	}
	void LoadMenu()
	{
		Application.LoadLevel ("Menu");
	}
	void RequestAdmob()
	{
		// Players with NoAdsBuy set to 1 get no ad requests.
		if(PlayerPrefs.GetInt("NoAdsBuy")!=1)
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID"); 
	}
	public void ShowAd()
	{
		Debug.Log("in  Show ad...");
		// The first call after a fresh install shows nothing, because the marker is still 1 until
		// it is set to 2 below.
		if(PlayerPrefs.GetInt("isFirstTimeLaunch") != 1 && PlayerPrefs.GetInt ("NoAdsBuy") != 1)
		{
		if(AdMobAndroid.isInterstitalReady())
		{
			AdMobAndroid.displayInterstital();
			// A new interstitial is requested 120 seconds after one is shown.
			Invoke ("RequestAdmob", 120f);
			           
		}
			else
			{
				// When no interstitial is ready, a Unity Ads ad is shown instead.
				Advertisement.Show(null, null);
			}
		}
		PlayerPrefs.SetInt ("isFirstTimeLaunch",2);
	}
}

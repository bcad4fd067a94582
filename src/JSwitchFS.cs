/*
 * Toggles between fullscreen and windowed mode with a texture button. It keeps both resolutions.
 */
using UnityEngine;

public class JSwitchFS : MonoBehaviour {
	
	public Texture2D toFS;
	public Texture2D toWin;
	int winx,winy,fsx,fsy,refresh;
	// Use this for initialization
	void Start () {
		Resolution rx = Screen.currentResolution;
		fsx=rx.width;
		fsy=rx.height;
		refresh=rx.refreshRate;
		winx=Screen.width; winy=Screen.height;
		if(Screen.fullScreen) {
			// When the game starts fullscreen, the window is sized below the screen. For example,
			// width 1920 becomes 640 and width 600 becomes 592.
			winx=winx<680?winx-8:640;
			winy=winy<520?winy-40:480;
		}
	}
	
	void OnGUI () {
		if(GUI.Button(new Rect(16f,16f,34f,24f),Screen.fullScreen?toWin:toFS,GUIStyle.none)) {
			if(Screen.fullScreen)
				Screen.SetResolution(winx,winy,false,refresh);
			else
				Screen.SetResolution(fsx,fsy,true,refresh);
		}
	}
}

// This script is automatically loaded after each Level is loaded and sorts what is seen on Scene.
using UnityEngine;

[AddComponentMenu("MenuPackage/loadSettings")]
public class loadSettings : MonoBehaviour {
	public GameObject background;
	public GUITexture faderTxtr;

/// <summary>
/// Applies the sound setting each time a level loads. A missing key counts as on and gets saved.
/// </summary>
void OnLevelWasLoaded(int level){
	Resources.UnloadUnusedAssets();

	// This in case player didn't touch sound button
	if (!PlayerPrefs.HasKey("sound")){
		// The if only covers the mute line. The volume is set even without a background.
		if (background!=null)
			background.audio.mute=false;
			AudioListener.volume=1;
			PlayerPrefs.SetString("sound","true");

	}else if(PlayerPrefs.GetString("sound")=="true"){
		if (background!=null)
			background.audio.mute=false;
			AudioListener.volume=1;

	}else if(PlayerPrefs.GetString("sound")=="false"){
		if (background!=null)
			background.audio.mute=true;
			AudioListener.volume=0;
	}
	// Restores the normal time scale in case it was paused before this load.
	Time.timeScale = 1;
}
}

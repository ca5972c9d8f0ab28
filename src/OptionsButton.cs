using System;

using UnityEngine;

/// <summary>
/// A button of the Options page. It hands OptionsSaver its values and sets its save flag, so that
/// they are saved and applied in the next frame.
/// </summary>
[Serializable]
public class OptionsButton : MonoBehaviour
{
	public bool isSound;
	
	public bool isFullscreen;
	
	public bool isResolution;
	
	public int width;
	
	public int height;
	
	/// <summary>
	/// The sound button turns the saved "sound" that loadSettings reads off or on again. Sounds
	/// always follows that setting.
	/// </summary>
	public virtual void OnMouseDown()
	{
		if (isSound)
		{
			bool soundOn = PlayerPrefs.GetString("sound") == "false";
			PlayerPrefs.SetString("sound", soundOn ? "true" : "false");
			AudioListener.volume = soundOn ? 1 : 0;
		}
		else
		{
			if (isFullscreen)
			{
				OptionsSaver.fullscr = !OptionsSaver.fullscr;
			}
			else
			{
				if (isResolution)
				{
					OptionsSaver.res1 = width;
					OptionsSaver.res2 = height;
				}
			}
		}
		OptionsSaver.snds = PlayerPrefs.GetString("sound") != "false";
		OptionsSaver.save = true;
	}
}

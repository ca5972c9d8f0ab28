/*
 * Polls the static save flag each frame. When the flag is set, it writes the static resolution,
 * fullscreen and sound settings to PlayerPrefs as integers and applies the resolution if both
 * sizes are nonzero. It then logs the values and clears the flag, so one request saves once.
 */
using System;

using Boo.Lang.Runtime;

using UnityEngine;

[Serializable]
public class OptionsSaver : MonoBehaviour
{
	public static float res1;
	
	public static float res2;
	
	public static bool fullscr;
	
	public static bool snds;
	
	public static bool save;
	
	public virtual void Update()
	{
		if (save)
		{
			int intFullscreen;
			if (fullscr)
				intFullscreen = 1;
			else
				intFullscreen = 0;
			int intSounds;
			if (snds)
				intSounds = 1;
			else
				intSounds = 0;
			// The casts truncate, e.g. 1280.7 is stored as 1280.
			PlayerPrefs.SetInt("Resolution1", (int)res1);
			PlayerPrefs.SetInt("Resolution2", (int)res2);
			PlayerPrefs.SetInt("Fullscreen", intFullscreen);
			PlayerPrefs.SetInt("Sounds", intSounds);
			if (res1 != 0 && res2 != 0)
				Screen.SetResolution((int)res1, (int)res2, fullscr);
			print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(res1, "*"), res2), " and fs: "), fullscr), " and sounds: "), snds));
			save = false;
		}
	}
}

/*
 * Draws a full-screen texture on every GUI pass, with an alpha that moves toward 0 or 1 at
 * fadeSpeed per second, so the screen fades in from the texture or out to it. Start picks the
 * direction from fadeItIn. The menu variants reset alpha to the fade's starting value and set
 * calledFromMenu.
 */
using System;

using UnityEngine;

[Serializable]
public class FadeIg : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	
	public float fadeSpeed;
	
	public bool fadeItIn;
	
	public int drawDepth;
	
	public bool calledFromMenu;
	
	public float alpha;
	
	private int fadeDir;
	
	public Transform fader;
	
	public FadeIg()
	{
		fadeSpeed = 0.3f;
		fadeItIn = true;
		drawDepth = -1000;
		alpha = 1f;
		fadeDir = -1;
	}
	
	public virtual void OnGUI()
	{
		// fadeDir -1 lowers alpha toward clear and 1 raises it toward opaque. Clamp01 then holds
		// alpha at the end value once it gets there.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	public virtual void fadeIn()
	{
		fadeDir = -1;
	}
	
	public virtual void fadeOut()
	{
		fadeDir = 1;
	}
	
	public virtual void Start()
	{
		if (fadeItIn)
		{
			alpha = 1;
			fadeIn();
		}
		else
		{
			alpha = 0;
			fadeOut();
			fadeItIn = true;
		}
	}
	
	public virtual void fadeInMenu()
	{
		alpha = 1;
		fadeIn();
		calledFromMenu = true;
	}
	
	public virtual void fadeOutMenu()
	{
		alpha = 0;
		fadeOut();
		calledFromMenu = true;
	}
}

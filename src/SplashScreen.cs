/*
 * Shows a splash that fades in from a full-screen texture, waits a number of frames, fades back
 * out, and then loads LevelToLoad. Start resets game.TotalScore, zeroes the PlayerPrefs keys "1"
 * through "20" and sets Volume to 100. Update chooses the fade direction and triggers the load,
 * while OnGUI steps alpha and draws the texture.
 */
using System;

using UnityEngine;

[Serializable]
public class SplashScreen : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	
	public float fadeSpeed;
	
	public string LevelToLoad;
	
	public int drawDepth;
	
	public int FadeOutAfter;
	
	private float alpha;
	
	private int fadeDir;
	
	private bool fadeout;
	
	private int frameCount;

	private int brojac;
	
	private string brojacString;
	
	public SplashScreen()
	{
		fadeSpeed = 0.3f;
		drawDepth = -1000;
		FadeOutAfter = 400;
		alpha = 1f;
		fadeDir = -1;
		frameCount = 1;
	}
	
	public virtual void Start()
	{
		game.TotalScore = 0;
		for (brojac = 1; brojac <= 20; brojac++)
		{
			brojacString = brojac.ToString();
			PlayerPrefs.SetInt(brojacString, 0);
		}
		PlayerPrefs.SetInt("Volume", 100);
	}
	
	public virtual void Update()
	{
		if (!fadeout)
		{
			fadeDir = -1;
			// Counting frames, not seconds, the fade-out starts after about 399 frames, whatever the
			// frame rate.
			++frameCount;
			if (frameCount >= FadeOutAfter)
			{
				fadeout = true;
			}
		}
		else
		{
			fadeDir = 1;
		}
		// The load waits until the fade-out has made the texture fully opaque.
		if (alpha >= 1 && fadeout)
		{
			Application.LoadLevel(LevelToLoad);
			// Highest Level is raised to at least 2, so LevelSelector treats levels 1 and 2 as
			// playable.
			if (PlayerPrefs.GetInt("Highest Level") < 2)
				PlayerPrefs.SetInt("Highest Level", 2);
		}
	}
	
	public virtual void OnGUI()
	{
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
}

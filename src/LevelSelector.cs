/*
 * Acts as a level icon. At start, levels above the saved Highest Level get the locked material
 * icons[2] and ignore the mouse. Playable icons swap between icons[0] and icons[1] on hover and
 * play a sound on enter.
 */
using System;

using UnityEngine;

[Serializable]
public class LevelSelector : MonoBehaviour
{
	public int LevelNumber;
	
	public Material[] icons;
	
	private bool playable;
	
	public GameObject Cam;
	
	public AudioClip myClip;
	
	public LevelSelector()
	{
		playable = true;
	}
	
	public virtual void Start()
	{
		if (LevelNumber > PlayerPrefs.GetInt("Highest Level"))
		{
			renderer.material = icons[2];
			playable = false;
		}
	}
	
	public virtual void OnMouseOver()
	{
		if (playable)
			renderer.material = icons[1];
	}
	
	public virtual void OnMouseEnter()
	{
		if (playable)
			audio.PlayOneShot(myClip);
	}
	
	public virtual void OnMouseExit()
	{
		if (playable)
			renderer.material = icons[0];
	}
	
	public virtual System.Collections.IEnumerator OnMouseDown()
	{
		if (playable)
		{
			Vector3 temp = Cam.transform.position;
			temp.x = -150;
			Cam.transform.position = temp;
			// The scene is loaded by name, e.g. LevelNumber 3 loads scene "3", after the camera
			// moves to x -150.
			AsyncOperation async = Application.LoadLevelAsync(LevelNumber.ToString());
			yield return async;
		}
	}
}

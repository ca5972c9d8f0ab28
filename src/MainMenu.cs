/*
 * Menu button whose flags choose its click action. New game moves the camera to x -150 and loads
 * scene "1". Options, about, levels and back slide the camera to x -100, -50, 50 and 0 to show
 * another panel, and quit exits. Hover swaps materials[0] and materials[1].
 */
using System;

using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
	public bool isNewGame;
	
	public bool isLevels;
	
	public bool isOptions;
	
	public bool isAbout;
	
	public bool isQuit;
	
	public bool isBack;
	
	public Material[] materials;
	
	public GameObject Cam;
	
	public AudioClip myClip;
	
	public virtual void OnMouseOver()
	{
		renderer.material = materials[1];
	}
	
	public virtual void OnMouseEnter()
	{
		audio.PlayOneShot(myClip);
	}
	
	public virtual void OnMouseExit()
	{
		renderer.material = materials[0];
	}
	
	public virtual System.Collections.IEnumerator OnMouseDown()
	{
		// Flags are tested in a fixed order, so if several are set, the first of new game,
		// options, quit, back, about and levels wins.
		if (isNewGame)
		{
			Vector3 temp = Cam.transform.position;
			temp.x = -150;
			Cam.transform.position = temp;
			AsyncOperation async = Application.LoadLevelAsync("1");
			yield return async;
		}
		else
		{
			if (isOptions)
			{
				Vector3 temp = Cam.transform.position;
				temp.x = -100;
				Cam.transform.position = temp;
			}
			else
			{
				if (isQuit)
				{
					Application.Quit();
				}
				else
				{
					if (isBack)
					{
						Vector3 temp = Cam.transform.position;
						temp.x = 0;
						Cam.transform.position = temp;
					}
					else
					{
						if (isAbout)
						{
							Vector3 temp = Cam.transform.position;
							temp.x = -50;
							Cam.transform.position = temp;
						}
						else
						{
							if (isLevels)
							{
								Vector3 temp = Cam.transform.position;
								temp.x = 50;
								Cam.transform.position = temp;
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void Start()
	{
		// A stored goToLevelSelect of 1 opens the menu on the level panel once. Resetting it to 0
		// keeps later loads on the default view.
		if (PlayerPrefs.GetInt("goToLevelSelect") == 1)
		{
			Vector3 temp = Cam.transform.position;
			temp.x = 50;
			Cam.transform.position = temp;
			PlayerPrefs.SetInt("goToLevelSelect", 0);
		}
	}
}

/*
 * Applies the saved Volume percentage to the global listener at start, e.g. 75 becomes 0.75.
 */
using System;

using UnityEngine;

[Serializable]
public class AudioControll : MonoBehaviour
{
	public AudioControll()
	{
	}
	
	public virtual void Start()
	{
		float audioV = PlayerPrefs.GetInt("Volume");
		AudioListener.volume = audioV / 100;
	}
}

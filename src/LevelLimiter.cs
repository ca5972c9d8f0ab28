/*
 * At start, raises the object to height 50 when its level is more than one past the saved highest
 * level.
 */
using System;

using UnityEngine;

[Serializable]
public class LevelLimiter : MonoBehaviour
{
	public int LevelNumber;
	
	public LevelLimiter()
	{
		LevelNumber = 1;
	}
	
	public virtual void Start()
	{
		if (LevelNumber > PlayerPrefs.GetInt("Highest Level") + 1)
		{
			transform.position = new Vector3(transform.position.x, 50, transform.position.z);
		}
	}
}

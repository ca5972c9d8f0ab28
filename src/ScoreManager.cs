/*
 * Handles ball collisions for walls and pickups and awards their points. A pickup spins, and when
 * hit by a ball or wall object it plays its collect sound, hides, spawns an effect and later
 * removes itself. A wall plays a random bounce on its first ball hit, or a drop sound with an
 * effect on its first wall hit.
 */
using System;
using System.Collections;

using Boo.Lang.Runtime;

using UnityEngine;

using UnityScript.Lang;

/// <summary>
/// One component acts as a wall or a pickup depending on the flags. Points go to the shared
/// wall.CurrentScore, the score that is shown and saved.
/// </summary>
[Serializable]
public class ScoreManager : MonoBehaviour
{
	public bool isWall;
	
	public bool isPickup;
	
	public int Points;
	
	private bool gave;
	
	public string CurrLevel;
	
	public static int CurrentScore;
	
	public bool Picked;
	
	public AudioClip collectSound;
	
	public AudioClip bounce1;
	
	public AudioClip bounce2;
	
	public AudioClip bounce3;
	
	public AudioClip bounce4;
	
	public AudioClip bounce5;
	
	public AudioClip bounce6;
	
	public AudioClip bounce7;
	
	public AudioClip bounce8;
	
	public string bounceString;
	
	public Transform EffectPrefab;
	
	public AudioClip DropSound;
	
	public int i;
	
	public virtual void Update()
	{
		if (isWall)
		{
			// The wall component is found by name and its destroy property is read dynamically.
			// For walls, only that property triggers scoring; Picked does not.
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(gameObject.GetComponent("wall"), "destroy")) && !gave)
			{
				wall.CurrentScore += Points;
				gave = true;
			}
		}
		else
		{
			if (isPickup)
			{
				transform.Rotate(0, 0, 100 * Time.deltaTime);
				if (Picked && !gave)
				{
					wall.CurrentScore += Points;
					gave = true;
				}
			}
		}
	}
	
	public virtual void playRandomEffect()
	{
		// With integer bounds Range excludes the maximum, so i runs 0 to 7 and each of the eight
		// clips is equally likely.
		i = UnityEngine.Random.Range(0, 8);
		switch (i)
		{
			case 0:
				audio.PlayOneShot(bounce1);
				break;
			case 1:
				audio.PlayOneShot(bounce2);
				break;
			case 2:
				audio.PlayOneShot(bounce3);
				break;
			case 3:
				audio.PlayOneShot(bounce4);
				break;
			case 4:
				audio.PlayOneShot(bounce5);
				break;
			case 5:
				audio.PlayOneShot(bounce6);
				break;
			case 6:
				audio.PlayOneShot(bounce7);
				break;
			case 7:
				audio.PlayOneShot(bounce8);
				break;
		}
	}
	
	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		string colider = collision.gameObject.tag;
		// Both roles share Picked, so each reacts only to its first ball contact. A wall first hit
		// by a ball also skips its later wall-hit drop sound.
		if (colider == "ball" && !Picked)
		{
			if (isPickup)
			{
				audio.PlayOneShot(collectSound);
				Picked = true;
				renderer.enabled = false;
				Instantiate(EffectPrefab, transform.position, transform.rotation);
				yield return new WaitForSeconds(audio.clip.length);
				Destroy(this);
			}
			if (isWall && !Picked)
			{
				playRandomEffect();
				Picked = true;
			}
		}
		if (colider == "wall")
		{
			if (isPickup && !Picked)
			{
				audio.PlayOneShot(collectSound);
				Picked = true;
				renderer.enabled = false;
				Instantiate(EffectPrefab, transform.position, transform.rotation);
				yield return new WaitForSeconds(audio.clip.length);
				Destroy(this);
			}
			if (isWall && !Picked)
			{
				audio.PlayOneShot(DropSound);
				Instantiate(EffectPrefab, transform.position, transform.rotation);
				Picked = true;
			}
		}
		// Terrain contact is not guarded by Picked, so every landing plays the drop sound and
		// spawns an effect.
		if (colider == "Terrain")
		{
			audio.PlayOneShot(DropSound);
			Instantiate(EffectPrefab, transform.position, transform.rotation);
		}
	}
}

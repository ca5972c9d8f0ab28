/*
 * Spins a collectible. When an object tagged ball or wall enters its trigger, it plays a sound,
 * hides, spawns an effect and sets Picked. Update then adds Points to wall.CurrentScore once,
 * guarded by gave.
 */
using System;

using UnityEngine;

[Serializable]
public class PickUp : MonoBehaviour
{
	public int Points;
	
	private bool gave;
	
	public bool Picked;
	
	public AudioClip collectSound;
	
	public Transform EffectPrefab;
	
	public virtual void Update()
	{
		transform.Rotate(0, 0, 100 * Time.deltaTime);
		if (Picked && !gave)
		{
			wall.CurrentScore += Points;
			gave = true;
		}
	}
	
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		string colider = other.gameObject.tag;
		if (colider == "ball" || colider == "wall")
		{
			if (!Picked)
			{
				audio.PlayOneShot(collectSound);
				Picked = true;
				renderer.enabled = false;
				Instantiate(EffectPrefab, transform.position, transform.rotation);
				yield return new WaitForSeconds(audio.clip.length);
				// Destroying the component rather than its object leaves the hidden object in the
				// scene.
				Destroy(this);
			}
		}
	}
}

/*
 * Flags each collision and, on the next Update, plays the bounce clip and spawns the effect at the
 * last colliding object, at most once per frame.
 */
using System;

using UnityEngine;

[Serializable]
public class Trambuline : MonoBehaviour
{
	private bool bounce;
	
	public static float startBounce;
	
	private GameObject bounceObject;
	
	public Transform EffectPrefab;
	
	public AudioClip BounceClip;
	
	public virtual void OnCollisionEnter(Collision other)
	{
		bounce = true;
		bounceObject = other.gameObject;
	}
	
	public virtual void Update()
	{
		if (bounce)
		{
			audio.PlayOneShot(BounceClip);
			Instantiate(EffectPrefab, bounceObject.transform.position, bounceObject.transform.rotation);
			bounce = false;
		}
	}
}

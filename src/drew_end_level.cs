/*
 * Poses the character at GetPosition and plays "happy" or "next_time" once before returning to a
 * looping idle. The static playHappy and playSad flags are raised from other scripts, such as game
 * on a win or a loss.
 */
using UnityEngine;
using System.Collections;

public class drew_end_level : MonoBehaviour {
	public GameObject GetPosition;
	public static bool playHappy;
	public static bool playSad;
	int counter;
	// Use this for initialization
	void Start () {
		playHappy = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (playHappy)
		{
			transform.position = GetPosition.transform.position;
			transform.rotation = GetPosition.transform.rotation;
			StartCoroutine( playHappyAnimation());
		}
		
		if (playSad)
		{
			transform.position = GetPosition.transform.position;
			transform.rotation = GetPosition.transform.rotation;
			StartCoroutine( playSadAnimation());
		}
	}


/// <summary>
/// Wrap mode Once lets the reaction stop by itself, and the wait of its full length keeps idle from
/// cutting it short. Loop mode is set back only for idle, and clearing playHappy at the end lets
/// Update stop repositioning the character.
/// </summary>
IEnumerator playHappyAnimation () {
	
		animation.wrapMode = WrapMode.Once;
		animation["happy"].speed = 1;
		animation.PlayQueued("happy");
		yield return new WaitForSeconds(animation["happy"].length);
		animation.CrossFade("idle");
		animation.wrapMode = WrapMode.Loop;
		animation.PlayQueued("idle");
		playHappy = false;
	}
	
IEnumerator playSadAnimation () {
		animation.wrapMode = WrapMode.Once;
		animation["next_time"].speed = 1;
		animation.PlayQueued("next_time");
		yield return new WaitForSeconds(animation["next_time"].length);
		animation.CrossFade("idle");
		animation.wrapMode = WrapMode.Loop;
		animation.PlayQueued("idle");
		
		playSad = false;
	}
}

using UnityEngine;

/// <summary>
/// Sits on the level's music object. game stops the music through it when a level ends.
/// </summary>
public class Jukebox : MonoBehaviour {

	public virtual void Stop (){
		audio.Stop();
	}
}

using UnityEngine;

public class buterfly : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// The speed is set every frame, so any change to it from elsewhere is overwritten.
		animation["buterfly"].speed = 6;
	}
}

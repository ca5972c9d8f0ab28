using UnityEngine;

public class drew_dancing : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		// Calling Play every frame does not restart a loop that is already running.
		animation.wrapMode = WrapMode.Loop;
		animation["dance"].speed = 1.2f;
		 animation.Play("dance");
	
	}
}

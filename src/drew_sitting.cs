using UnityEngine;

public class drew_sitting : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		animation.wrapMode = WrapMode.Loop;
		// The sitting loop runs at 0.4 speed to look slow and idle.
		animation["sitting"].speed = 0.4f;
		 animation.Play("sitting");
	
	}
}

/*
 * Starts the ambiant animation looping at mySpeed when the object starts.
 */
using UnityEngine;

public class flag : MonoBehaviour {
public float mySpeed;
	// Use this for initialization
	
	void Start () {
		animation.wrapMode = WrapMode.Loop;
		animation["ambiant"].speed = mySpeed;
		 animation.Play("ambiant"); 
	 }
}

using UnityEngine;

/// <summary>
/// Other scripts can read Picked as a shared flag; once set here it stays true, because nothing in
/// this class clears it.
/// </summary>
public class baloonScriptO : MonoBehaviour {
	public int Points;
	public static bool Picked;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// This is called when the object started to be colided with the GameObject named baloon
	void OnCollisionEnter(Collision collision) {
		// collision holds a reference to whatever happened to collide with the baloon
		if (collision.gameObject.tag == "ball") {
		
				Picked = true;
				print("True");
				
		}
	}
}

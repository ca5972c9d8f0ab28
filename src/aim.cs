using UnityEngine;

public class aim : MonoBehaviour {
	
	public float rotateSpeed = 30;
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// PingPong keeps the z angle swinging between 0 and 10 degrees.
		transform.rotation = Quaternion.Euler(90, 90, Mathf.PingPong(Time.time*rotateSpeed, 10));
	}
}

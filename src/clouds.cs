using UnityEngine;

//speed for each cloud is separate... little randomness... just affects the speed
public class clouds : MonoBehaviour {
	public float speed;
	
	// Update is called once per frame
	void Update () {
		//speed can be changed to make clouds move smoother
		transform.Translate(-speed * Time.deltaTime,0,0);
		// A cloud that passes z 50 jumps back to z -10, which makes it loop.
		if ((transform.position.z>50)==true)
		{
			Vector3 cp = transform.position;
			
			cp.z = -10;
			
			transform.position = cp;	
		}
	}
}

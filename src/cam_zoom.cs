/*
 * Each middle-button click flips isZoomed and moves the camera's x by zoom, then back by the same
 * amount, so two clicks restore it.
 */
using UnityEngine;

public class cam_zoom : MonoBehaviour {
	public int zoom = -20;
	public int normal = 60;
	public float smooth = 5;
	bool isZoomed;

	
	// Update is called once per frame
	
	void Update () {
	
	if(Input.GetMouseButtonDown(2)){
		
				isZoomed = !isZoomed;
		
		
		if(isZoomed){
		
			Vector3 cp = transform.position;
			
			cp.x += zoom;
			
			transform.position = cp;	
			}
			
		else{
		
			Vector3 cp = transform.position;
			
			cp.x -= zoom;
			
			transform.position = cp;	
	}
	}
			
	}
}

using UnityEngine;

public class baloonO : MonoBehaviour {

	public GameObject baloon_box;
	private GameObject basket; // Basket assigned to ballon, the same basket that falls down after we hit him
	public int Points;
	
	private Vector3 startPosition; // Ballon Start position

	private bool flyaway;
	
	// Use this for initialization
	public virtual void  Start()
	{
		baloonScriptO.Picked = false; // We hit ballon when this is true
		startPosition = transform.position;
	
		Vector3 pos = GameObject.Find("box_place").transform.position; // Place before balloon to be filled with balls
		basket = (GameObject)Instantiate(baloon_box,pos,Quaternion.identity);
		basket.rigidbody.isKinematic = true;
		basket.transform.parent = this.gameObject.transform; // Assign as a child for plane

	}
	
	// Reset balloon when he miss him or flys away
	public virtual void  ResetBallon()
	{
		baloonScriptO.Picked = false;
		// The old basket is destroyed, even one already released, before a fresh one is made.
		Destroy(basket); // Again Reset basket
		transform.position = startPosition;
	
		Vector3 pos = GameObject.Find("box_place").transform.position;
		basket = (GameObject)Instantiate(baloon_box,pos,Quaternion.identity);
		basket.rigidbody.isKinematic = true;
		basket.transform.parent = this.gameObject.transform;
		flyaway = false;
		basket.rigidbody.useGravity = false;
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// Moves a fixed 0.01 per frame, so speed depends on frame rate.
		if(!flyaway)
		{
			Vector3 pos = transform.position;
			pos.z += 0.01f; // Speed
			transform.position = pos;
		}

		if(baloonScriptO.Picked) // We hit balloon
		{
			baloonScriptO.Picked = false;
			basket.transform.parent = null; // No longer have a parent. Move free.
			basket.rigidbody.isKinematic = false;
			basket.rigidbody.useGravity = true;
			flyaway = true;
		}
	
		// y rises only while flying away, so this reset follows a hit.
		if(transform.position.y>25) // If we miss, after 25 y axis, Reset balloon.
		{
			baloonScriptO.Picked = false;
			ResetBallon();
			
		}
	
		if(flyaway) // Fly up when basket detach from balloon
		{
			Vector3 pos = transform.position;
			// Climbs 0.1 per frame.
			pos.y += 0.1f;
			transform.position = pos;
		}
	
	}
	
	public virtual void  OnCollisionEnter( Collision collision  )
	{		
		// Any ball counts as a hit.
		if(collision.gameObject.tag == "ball")
		{
			baloonScriptO.Picked = true; // We hit baloon
			print("Collision ith ballon and ball");
		}
	}
	
}

using UnityEngine;

public class ball : MonoBehaviour {
	
   public bool destroy;
	

	
   [System.NonSerialized]
	public static bool isMoving; // For cheking if the ball is moving
	
   public Transform explosionPrefab;
	
	public Vector3 cPos;

	public AudioClip DropClip;

	// Use this for initialization
	public virtual void  Awake()
	{
		// Spawn position. A sleeping body more than 0.5 from it on any axis counts as stopped.
		cPos = transform.position;
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// For cheking if the ball is moving
		if(rigidbody.IsSleeping())
		{
			float z;
			float y;
			float x;
			float dz;
			float dy;
			float dx;
			
			z = transform.position.z;
			y= transform.position.y;
			x  = transform.position.x;
			
			dz = Mathf.Abs(cPos.z-z);
			dy = Mathf.Abs(cPos.y-y);
			dx = Mathf.Abs(cPos.x-x);
			
			if(dz>0.5f || dy > 0.5f || dx > 0.5f)
			isMoving = false;
		}
		else
		{
			isMoving = true;
		}
	}
	
	
	// When ever a ball hits something, make explosion sound and add special effects to it.
	public virtual void  OnCollisionEnter( Collision collision  )
	{
		string collisionGoTag = collision.gameObject.tag;
		
		
	// Hits on balloons or other balls get no sound and no effect.
	if(collisionGoTag != "baloon" && collisionGoTag != "ball")
	{
      audio.PlayOneShot(DropClip);
      // The effect spawns at the first contact, with its up axis turned to the surface normal.
      ContactPoint contact = collision.contacts[0];
      Quaternion rotate = Quaternion.FromToRotation(Vector3.up, contact.normal);
      Vector3 position = contact.point;
		
		Instantiate(explosionPrefab,position,rotate);
	}
	}
}

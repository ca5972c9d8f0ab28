using UnityEngine;

public class baloonScript : MonoBehaviour {
	
   [System.NonSerialized]
	public static bool Picked;
	public int Points;
	
	// Use this for initialization
	public virtual void  Start()
	{
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
	}
	
	// When balloon is hit
	public virtual void  OnCollisionEnter( Collision collision  )
	{		
         // A ball sets Picked. It is static and read by every balloon script.
         if(collision.gameObject.tag == "ball")
         Picked = true;
	}
	
	
}

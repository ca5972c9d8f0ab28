using UnityEngine;

public class baloon2Script : MonoBehaviour {
	
   [System.NonSerialized]
	public static bool Picked; // We hit balloon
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
         // A ball sets Picked, which is static and shared by all instances.
         if(collision.gameObject.tag == "ball")
         Picked = true;
	}
	
	
}

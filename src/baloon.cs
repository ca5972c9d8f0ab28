using UnityEngine;

/// <summary>
/// A balloon carrying a basket. A hit drops the basket and sends the balloon upward until it passes
/// y 25 and resets.
/// </summary>
public class baloon : MonoBehaviour {

   public GameObject baloon_box;
   private GameObject basket;    // Basket assigned to ballon, the same basket that falls down after we hit him
   public int Points;
   
   private Vector3 startPosition; // Ballon Start position
   
   private bool justOnce = true;
   
   private int brojac;
   private float MoveSpeed;
   private int rotationSpeed;
   
   private bool flyaway;
	
	// Use this for initialization
   public virtual void Start()
   {
      brojac = 0;
      MoveSpeed = 0.5f;
      rotationSpeed = 45;
	   // Picked is a static on baloonScript. Clearing it here clears it for every balloon.
	   baloonScript.Picked = false; // We hit ballon when this is true
	   startPosition = transform.position;
	
	   Vector3 pos = GameObject.Find("box_place").transform.position; // Place before balloon to be filled with balls
      // The basket spawns at box_place, kinematic and parented, so it rides with the balloon until
      // a hit.
      basket = (GameObject)Instantiate(baloon_box,pos,Quaternion.identity);
      basket.rigidbody.isKinematic = true;
      basket.transform.parent = this.gameObject.transform; // Assign as a child for plane
      (basket.GetComponent(typeof(TrailRenderer)) as TrailRenderer).time = 0;

   }
   
	// Reset balloon when he miss him or flys away
   public virtual void  ResetBallon()
   {
      baloonScript.Picked = false;
      transform.position = startPosition;
	//recreate basket
      Vector3 pos = GameObject.Find("box_place").transform.position;
      basket = (GameObject)Instantiate(baloon_box,pos,Quaternion.identity);
      basket.rigidbody.isKinematic = true;
      basket.transform.parent = this.gameObject.transform;
      (basket.GetComponent(typeof(TrailRenderer)) as TrailRenderer).time = 0;
      flyaway = false;
      basket.rigidbody.useGravity = false;
   }
	
	// Update is called once per frame
   public virtual void  Update()
   {
      horizontal_move();
	
      // Vertical bob at 0.5 units per second: 100 frames up, 100 down, then the counter restarts
      // at 1.
      if(brojac < 100)
      {
         transform.Translate(0, MoveSpeed * Time.deltaTime,0); // Vertical move up for first 100 checks
         brojac++;
      } 
      if(brojac < 200 && brojac > 99)
      {
         transform.Translate(0,- MoveSpeed * Time.deltaTime,0); // Vertical move down
         brojac++;
      }
      if(brojac > 199)
      brojac = 1;// Reset counter
	
      checkPosition();
	
      // The first balloon to update with Picked true consumes the flag and releases its basket.
      if(baloonScript.Picked) // We hit balloon
      {
         baloonScript.Picked = false;
         // The basket is unparented before physics is enabled, so it falls on its own. The trail
         // is switched on for the drop.
         basket.transform.parent = null; // No longer have a parent. Move free.
         basket.rigidbody.isKinematic = false;
         (basket.GetComponent(typeof(TrailRenderer)) as TrailRenderer).time = 0.3f;
         basket.rigidbody.useGravity = true;
         flyaway = true;
      }
	
      // Only a flying-away balloon climbs steadily. The bob alone rises about 50 frames' worth at
      // 0.5 per second.
      if(transform.position.y>25) // If we miss, after 25 y axis, Reset balloon.
      {
         baloonScript.Picked = false;
         ResetBallon();
		
      }
	
     // Climbs at 2 units per second. Forward motion stops while flying away.
     if(flyaway) // Fly up when basket detach from balloon
     {
      Vector3 pos = transform.position;
      pos.y += 2 * Time.deltaTime;
      transform.position = pos;
     }
	
   }
	
   public virtual void  OnCollisionEnter( Collision collision  )
   {		
         // Only a ball sets the shared flag.
         if(collision.gameObject.tag == "ball")
         {
         baloonScript.Picked = true; // We hit baloon
         print("Collision ith ballon and ball");
         }
   }
	
	
   public virtual void  horizontal_move()
   {
      if(!flyaway)
      {
      Vector3 pos = transform.position;
      pos.z += 1 * Time.deltaTime; // Speed
      transform.position = pos;
      }
		
      transform.Rotate(0,rotationSpeed * Time.deltaTime,0); 
   }
	
	
	// If baloon doesnt hit him. reset position.
   public virtual void  checkPosition()
   {
      // resetPosition moves the balloon back but keeps its current basket and creates no new one.
      if(transform.position.z>50)
      {
         resetPosition();
      }
   }
	
   public virtual void  resetPosition()
   {
      baloonScript.Picked = false;
      transform.position = startPosition;	
      flyaway = false;
   }

}

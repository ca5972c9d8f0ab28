using UnityEngine;

/// <summary>
/// Moves a balloon carrying a basket copy along z. When Picked is set, it drops the basket and
/// floats up until it gets reset.
/// </summary>
public class baloon_zeleni : MonoBehaviour {
	
	bool justOnce = true;
	public int Points;
	public GameObject baloon_box_Z;
	private GameObject basket_Z;
	Vector3 startPosition;
	int brojac = 0;
	float MoveSpeed;
	public int rotationSpeed;
	bool flyaway = false;
	bool Picked = false;
	
	
	// Use this for initialization
	void Start () {	
	 brojac = 0;
	 MoveSpeed = 0.5f;
	 rotationSpeed = 25;
	startPosition =transform.position;
	Picked = false;
	baloon2Script.Picked = false;
	// The scene needs an object named box_place2, or Find returns null and Start throws.
	Vector3 basketPosition = GameObject.Find("box_place2").transform.position;//finding the Box GameObject on the map
	basket_Z = (GameObject)Instantiate(baloon_box_Z, basketPosition, Quaternion.identity);//copy the Box on its same place
	// While kinematic and parented, the basket rides along with the balloon and physics does not
	// push it.
	basket_Z.rigidbody.isKinematic = true;//not to register any collisions with anything else
	basket_Z.transform.parent = gameObject.transform;//objects copy stays as a child of the baloon object
	}

	/// <summary>
	/// Every reset instantiates a new basket, and the basket that was dropped earlier stays in the
	/// scene.
	/// </summary>
	public void ResetBallon(){
	Picked = false;
	transform.position =startPosition;
	
	Vector3 basketPosition = GameObject.Find("box_place2").transform.position;
	basket_Z = (GameObject)Instantiate(baloon_box_Z, basketPosition, Quaternion.identity);
	basket_Z.rigidbody.isKinematic = true;
	basket_Z.transform.parent = gameObject.transform;
	flyaway = false;
	//instead of Freeze  rotation x
	basket_Z.rigidbody.useGravity = false;
	}
	
	// Update is called once per frame
	void Update () {
		horizontal_move();
		
	if  (Input.GetKeyDown("space")){
	
		Picked= true;
		
		}
	checkPosition();
	
	// Picked, or a hit on the basket, only lasts one frame, so the basket is released once and then flyaway takes over.
	if(Picked || baloon2Script.Picked)
		
		{
			
			Picked = false;
			baloon2Script.Picked = false;
			basket_Z.transform.parent= null;
			basket_Z.rigidbody.isKinematic = false;
			
			// The basket prefab needs a TrailRenderer, or tr is null here.
			TrailRenderer tr = basket_Z.GetComponent(typeof (TrailRenderer)) as TrailRenderer;
			tr.time = 0.3f;
			
		//instead of Freeze  rotation x
				basket_Z.rigidbody.useGravity = true;
				flyaway = true;
			
		}
	// At 2 units per second the balloon needs several seconds to climb to y 25, where it respawns
	// with a fresh basket.
	if(transform.position.y > 25){
		Picked= false;
		ResetBallon();
		}
		
	if(flyaway){
			Vector3 cp = transform.position;
			
			cp.y += 2 * Time.deltaTime;
			
			transform.position = cp;	
			}
		
	}
		
	//Move object horizontal (L/R) direction
	void horizontal_move(){
		if(!flyaway){	
		// At 1 unit per second, a balloon starting at z 0 reaches the z 50 wrap after about 50
		// seconds.
			Vector3 cp = transform.position;
			
			cp.z += 1 * Time.deltaTime;
			
			transform.position = cp;
			}
		transform.Rotate(0, rotationSpeed*Time.deltaTime, 0);
	}
	
	void checkPosition ()
	{
		if (transform.position.z >50 ){
		resetPosition();
		}
	}
	
		/// <summary>
		/// Unlike ResetBallon, this creates no basket, so when it wraps mid-drift it keeps the
		/// basket it still carries.
		/// </summary>
		void resetPosition ()
	{
	Picked= false;
	transform.position =startPosition;
	
	flyaway = false;
	}
}

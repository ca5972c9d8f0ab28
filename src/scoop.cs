/*
 * Drives a catapult. It spawns a kinematic ball on the arm and swings the arm when clicked. When
 * the arm hits a trigger, it fires the ball, swings back and spawns the next ball. Dragging a
 * limit-tagged object sets the static limitAngle, which is clamped, rounded to a multiple of 5 and
 * applied to the limiter. The static canShoot gates each launch: it is cleared on click and set
 * again once the arm is back at zero.
 */
using UnityEngine;

[System.Serializable]
public class scoop : MonoBehaviour {
	private bool shooting = false, resetCat = false;
	public static bool moveAimFromScoop = false;
	private bool resetCam = false;
	private float index = 10;
	public static bool canShoot = false;
	public static int shootForce=30;
	public GameObject ball;
	public Transform mCam;
	private GameObject b;
	private int clicks = 0;
	public Vector3 bPos;
	public GUISkin gSkin;
	public GameObject limiter;
	public static bool useLimit = false;
	public static int limitAngle = 0;
	public float rAngle = 0;
	public Transform ball_effect;
	public GameObject kamera;
	public AudioClip CatapultClip;
	public bool soundplayed = false;
	public AudioClip MyClip;
	public Material[] icons;
	private bool playable = false;

	public virtual void Awake (){
		mCam = GameObject.FindWithTag ("cam").transform;
		bPos = GameObject.Find ("ballstart").transform.position;
	}
	
	public virtual void Start (){rAngle = 0;
		index = 10;
		canShoot = true;
		soundplayed = false;
		Vector3 tPos = GameObject.Find ("ballstart").transform.position;
		b = (GameObject)Instantiate (this.ball, tPos, Quaternion.identity);
		// Kinematic while parented, so the ball rides the arm instead of falling. A trail time of
		// 0 hides its trail until launch.
		b.rigidbody.isKinematic = true;
		b.transform.parent = this.gameObject.transform;
		((TrailRenderer)b.GetComponent(typeof(TrailRenderer))).time = 0;
		((game)GameObject.Find("game").GetComponent(typeof(game))).ResetGame();
	}
	
	public virtual void Update (){
		
		// A press on a limit-tagged collider starts a drag and takes aiming over from the slider.
		// The sound plays once per press because soundplayed resets on release.
		if (Input.GetMouseButtonDown (0)) {
			Ray sRay = mCam.camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit sHit;
			
			if (Physics.Raycast (sRay, out sHit)) {
				
				if (sHit.collider.gameObject.tag == "limit") 
				{	useLimit = true;
					moveAimFromScoop = true;
					aim_slider.move_aim_from_slider = false;
					
					if (soundplayed == false)
					{
						audio.PlayOneShot(MyClip);
						soundplayed = true;
					}
					
				}
			}
		}
		
		
		if (Input.GetMouseButton (0) && useLimit) {
			// Horizontal mouse motion is scaled by frame time and truncated to int: Mouse X 0.1
			// over a 0.02 s frame adds 5 degrees.
			limitAngle = (int)(limitAngle + 2500 * Input.GetAxis ("Mouse X") * Time.deltaTime);
			
			move_aim();
		}
		
		if (Input.GetMouseButtonUp (0))
		{
			useLimit = false;
			soundplayed = false;
		}
		
		// index grows by 15 every frame and feeds rAngle, so the swing speeds up until the arm
		// reaches 170 degrees or the trigger fires the ball.
		if (shooting==true && rAngle<170)
		{
			index+=15;
			rAngle += index * Time.deltaTime;
			transform.rotation = Quaternion.Euler (rAngle, 0, 0);
		}
		
		
		
		if (resetCat) {
			if (rAngle>0) {
				transform.rotation = Quaternion.Euler (rAngle, 0, 0);
				// Returns at a fixed 170 degrees per second. The last step may go below zero,
				// which the else branch snaps back to 0.
				rAngle -= 170 * Time.deltaTime;
			}
			else
			{
				transform.rotation = Quaternion.Euler (0, 0, 0);
				rAngle = 0;
				resetCat = false;
				canShoot = true;
			
				b = (GameObject)Instantiate (this.ball, bPos, Quaternion.identity);
				b.rigidbody.isKinematic = true;
				b.transform.parent = this.gameObject.transform;
				((TrailRenderer)b.GetComponent(typeof(TrailRenderer))).time = 0;
				canShoot = true;
			}
		}
		
		
		
		
		
		if (aim_slider.move_aim_from_slider) move_aim_from_slider();
	}
	
	[Boo.Lang.DuckTyped]
	public virtual object round5(object x) {
		object remainder = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Modulus", x, 5);
		object whole = Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", x, 5) });
		object rounded = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", whole, 5);
		bool roundUp = Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", remainder, 2.5f));
		// Below zero the remainder is negative, e.g. -23 gives -3, so -20 steps down to -25.
		bool roundDown = Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", remainder, -2.5f));
		if (roundDown) return Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", rounded, -5);
		return roundUp ? Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", rounded, 5) : rounded;
	}
	
	/// <summary>
	/// Unparenting and turning off kinematic hand the ball to physics, and the impulse pushes it
	/// along its local up axis. index is left at 15 for the next swing.
	/// </summary>
	public virtual void OnTriggerEnter (Collider col){
		shooting = false;
		resetCat = true;
		index = 15;
		b.transform.parent = null;
		
		b.rigidbody.isKinematic = false;
		((TrailRenderer)b.GetComponent(typeof(TrailRenderer))).time = 0.3f;
		b.rigidbody.AddRelativeForce(0, shootForce, 0, ForceMode.Impulse);
		if (ball_effect) Instantiate (ball_effect, b.transform.position, b.transform.rotation);
		game.ballsLeft--;
	}
	
	public virtual void OnGUI (){
		
		GUI.skin = gSkin;
		// Scales a 720 by 540 layout to the current screen.
		GUI.matrix = Matrix4x4.Scale(new Vector3 (Screen.width / 720.0f,  Screen.height / 540.0f, 1));
		
		
		if (!game.gameOver && !game.levelWon && game.ballsLeft > 0) {
			// Nothing in this class sets playable back to false, so OnMouseDown rechecks the game
			// state itself.
			if(mCam.position.z == 1.5f && !game.gameHelp) {
				playable = true;
			}
		}
		
		
	}
	
	public virtual void OnMouseOver (){
		if(playable) {
			renderer.material = icons[1];
		}
	}
	
	public virtual void OnMouseExit (){
		if(playable) {
			renderer.material = icons[0];
		}
	}
	
	public virtual void OnMouseDown (){
		if(playable && !game.gameOver && !game.levelWon && game.ballsLeft > 0) {
			kamera.audio.PlayOneShot(CatapultClip);
			// Clicks during a swing or return still play the sound but cannot fire, since canShoot
			// stays false until the arm is back at zero.
			if (canShoot) {
					shooting = true;
					canShoot = false;
					cam.tObject = b;
				}
		}
	}
	
	public virtual void move_aim (){
		// Keeps limitAngle between -30 and 60 before rounding; values from 290 upward are left as
		// they are.
		if (limitAngle < -30) limitAngle = -30;
		if (limitAngle > 60 && limitAngle < 290) limitAngle = 60;
		if (limitAngle > 61 && limitAngle < 290) limitAngle = 60;
		if (limitAngle < -31) limitAngle = -30;
		
		limitAngle = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(round5(limitAngle));
		limiter.transform.rotation = Quaternion.Euler(limitAngle, 0, 0);
	}
	
	/// <summary>
	/// Same clamp and rounding as move_aim, run each frame while the slider flag is set.
	/// </summary>
	public virtual void move_aim_from_slider (){
		if (limitAngle < -30) limitAngle = -30;
		if (limitAngle > 60 && limitAngle < 290) limitAngle = 60;
		if (limitAngle > 61 && limitAngle < 290) limitAngle = 60;
		if (limitAngle < -31) limitAngle = -30;
		limitAngle = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(round5(limitAngle));
		limiter.transform.rotation = Quaternion.Euler(limitAngle, 0, 0);
	}
}

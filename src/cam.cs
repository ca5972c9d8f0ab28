using UnityEngine;

/// <summary>
/// Pans the camera along z when the mouse is near a screen edge, follows the tracked object, and
/// clamps z between left_edge and 80.
/// </summary>
public class cam : MonoBehaviour {
	
	public GUISkin gSkin;
	public int mx; //mouse position on x
	public int my; //mouse position on y
	
	//blok cameri 1.5f .. A 0 postavljam pocetnu poziciju ZA X
	public float left_edge = 1.5f;
	/// <summary>
	/// tObject is the object the camera follows. While it is set, edge panning is off.
	/// </summary>
	public static GameObject tObject;
	public static bool FreezeCam;
	// Use this for initialization
	void Start () {
		FreezeCam=false;
	}	
	// Update is called once per frame
	void Update () {
		
		mx = (int)Input.mousePosition.x; 
		my = (int)Input.mousePosition.y;
		//vracam camu
		
		if (tObject != null) {
		
			// The camera follows only while the object is past left_edge, so it never goes left of
			// that bound.
			if ((tObject.transform.position.z <= left_edge)==false){
				Vector3 cp = transform.position;
				cp.z = tObject.transform.position.z;
				transform.position = cp;
				}
		
		}
		
		//nema tObject i mouse je na <=400 i FreezeCam=false
		if(tObject == null && mx <400 && FreezeCam==false && game.ballsLeft>0)
		//dopustam camu da ode do skroz -20 na z
			if ((transform.position.z <= left_edge)==false)
			transform.Translate(-20 * Time.deltaTime,0,0);
			else{
				Vector3 cp = transform.position;
				cp.z = left_edge;
				transform.position = cp;
			}
		//desno max 80
		if(tObject==null && mx> Screen.width-100 && my < (Screen.height - 100) && FreezeCam==false){
			if((transform.position.z >= 80f) ==false)
			transform.Translate(15 * Time.deltaTime,0,0);
			else{
				Vector3 cp = transform.position;
				cp.z = 80f;
				transform.position = cp;
			}
		}
		
		//zadnja provjera: iskljucen freeze cam i kamera nije na <= left_edge
		if(tObject != null){
		
			// The follow is dropped on a mouse release only once the camera has moved past
			// left_edge.
			if((transform.position.z <= left_edge)==false && FreezeCam==false && Input.GetMouseButtonUp(0)){
				tObject = null;
				}
			}
			
		
	}//End of update
	
	void OnGUI(){
		GUI.skin = gSkin;
		// The GUI is laid out for 720x540 and scaled to fit the real screen.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/720.0f,Screen.height/540.0f, 1.0f));
		if(mx>Screen.width-100 && tObject==null && my < (Screen.height-100)){
		
			// Laid out in the 720x540 GUI space like the x, so the matrix scales it to the screen.
			GUI.Label(new Rect(720-51,(540/2)-(540/4),41,257),"","scright");
		
	}
		
}//END OF ONGUI
}

using UnityEngine;

/// <summary>
/// Maps the slider's world z to an aim angle in 5-degree steps from -30 to 60.
/// </summary>
public class aim_slider : MonoBehaviour {
	
   public float MaxLimit; // Max x limit
   public float MinLimit; // Min x limit
	
	// Move slider by slider angle value
	
   public float Sliderm25;   
   /// <summary>
   /// Each field is the world z of one angle step. The bands in move_slider need these values
   /// rising from MinLimit to MaxLimit.
   /// </summary>
   public float Sliderm20;   
   public float Sliderm15;   
   public float Sliderm10;   
   public float Sliderm5;   
   public float Slider0;   
   public float Slider5;   
   public float Slider10;   
   public float Slider15;   
   public float Slider20;   
   public float Slider25;   
   public float Slider30;   
   public float Slider35;   
   public float Slider40;   
   public float Slider45;   
   public float Slider50;   
   public float Slider55;   

   /// <summary>
   /// These are static, so other scripts can read the slider position and grab state without a
   /// reference.
   /// </summary>
   [System.NonSerialized]
	public static float aim_slider_pos;
	// Keep the slider in place even if aim is not in place
	
   [System.NonSerialized]
	public static bool move_aim_from_slider ;
	// When we grab slider we need to move ball basket aim target to slider and temp disable movebasketaim script
	
   private bool useLimit_slider ; // This we use if we want a Limit    
	public Transform mCam;
	
   public bool reset = true;	
	
	// Sound when slider touch in new angle value
   public AudioClip MyClip;
	
   public bool soundplayed; // just once when slider is moving	
	
	
	// Use this for initialization
	public virtual void  Start()
	{
      aim_slider_pos = Slider0;
      move_aim_from_slider = false;
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		/* SLIDER MIN/MAX LIMIT (-30/60 DEGREE) */
		if (Input.GetMouseButtonDown(0))
		{
         // Only a click whose ray hits a collider tagged aimSlider starts a drag.
         Ray ray = mCam.camera.ScreenPointToRay(Input.mousePosition);
         RaycastHit hit;

			// we need to grab aim_slider
         if (Physics.Raycast(ray, out hit) && hit.collider.gameObject.tag == "aimSlider")
         {
         // Grabbing the slider clears scoop's drag flag, so the two controls do not drive the aim
         // at the same time.
         scoop.moveAimFromScoop =false;
         move_aim_from_slider = true;
         useLimit_slider =true;
			
            // Only the first grab recentres at Slider0. Later grabs continue from the current
            // position.
            if(reset)
            {
               aim_slider_pos =Slider0;
               reset = false; 
            }
			}
      }


	// mouse drag
      if (Input.GetMouseButton(0) && useLimit_slider)
      {
		// The drag offset is Mouse X times 20 times the frame time.
		aim_slider_pos +=20 * Input.GetAxis("Mouse X")*Time.deltaTime;
		
         move_slider();
			
			// play sound first time when mouse is pressed
         if(!soundplayed)
			{
            audio.PlayOneShot(MyClip);
            soundplayed=true;
			}
		  
      }
      if (Input.GetMouseButtonUp(0))
      {
         useLimit_slider=false;
         soundplayed=false;
         scoop.useLimit=false;
      }
	
	// When we grab aim_ball target, this script will keep slider in approximatly same position
	if(scoop.moveAimFromScoop)
	move_slider_from_scoop();	
	}
	
	
	// Move slider from (-30 to 60) and set the right angle value on slider
	public virtual void  move_slider_from_scoop()
   {
     // Exact float comparisons: only multiples of 5 from -30 to 60 move the slider. Any other
     // value keeps the last position.
     if(scoop.limitAngle == -30)
     aim_slider_pos = MinLimit;
     if(scoop.limitAngle == -25)
     aim_slider_pos = Sliderm25;
     if(scoop.limitAngle == -20)
     aim_slider_pos = Sliderm20;
     if(scoop.limitAngle == -15)
     aim_slider_pos = Sliderm15;
	  if(scoop.limitAngle == -10)
      aim_slider_pos = Sliderm10;
	  if(scoop.limitAngle == -5)
      aim_slider_pos = Sliderm5;
	  if(scoop.limitAngle == 0)
      aim_slider_pos = Slider0;
	  if(scoop.limitAngle == 5)
      aim_slider_pos = Slider5;
	  if(scoop.limitAngle == 10)
      aim_slider_pos = Slider10;
	  if(scoop.limitAngle == 15)
      aim_slider_pos = Slider15;
	  if(scoop.limitAngle == 20)
      aim_slider_pos = Slider20;
	  if(scoop.limitAngle == 25)
      aim_slider_pos = Slider25;
	  if(scoop.limitAngle == 30)
      aim_slider_pos = Slider30;
	  if(scoop.limitAngle == 35)
      aim_slider_pos = Slider35;
	  if(scoop.limitAngle == 40)
      aim_slider_pos = Slider40;
	  if(scoop.limitAngle == 45)
      aim_slider_pos = Slider45;
	  if(scoop.limitAngle == 50)
      aim_slider_pos = Slider50;
	  if(scoop.limitAngle == 55)
      aim_slider_pos = Slider55;
	  if(scoop.limitAngle == 60)
      aim_slider_pos = MaxLimit;
	     // The slider position is written to world z, not local z.
	     Vector3 pos = transform.position;
	     pos.z = aim_slider_pos;
	     transform.position = pos;
	  
	}
	
	
	// when mouse is held down
	public virtual void  move_slider()
   {
     // Clamping comes first, so the position never leaves MinLimit..MaxLimit.
     if(aim_slider_pos<MinLimit)
     {
	  aim_slider_pos = MinLimit;
	  scoop.limitAngle = -30;
     }
     if(aim_slider_pos>MaxLimit)
     {
	  aim_slider_pos = MaxLimit;
	  scoop.limitAngle = 60;
     }
    // All comparisons are strict. A position exactly on a step value matches no band and keeps the
    // previous angle. For example, Slider10 < pos < Slider15 gives 10.
    if(aim_slider_pos<MaxLimit && aim_slider_pos>Slider55)
	  scoop.limitAngle = 55;	  
    if(aim_slider_pos<Slider55 && aim_slider_pos>Slider50)
	  scoop.limitAngle = 50;
    if(aim_slider_pos<Slider50 && aim_slider_pos>Slider45)
	  scoop.limitAngle = 45;
    if(aim_slider_pos<Slider45 && aim_slider_pos>Slider40)
	  scoop.limitAngle = 40;
    if(aim_slider_pos<Slider40 && aim_slider_pos>Slider35)
	  scoop.limitAngle = 35;
    if(aim_slider_pos<Slider35 && aim_slider_pos>Slider30)
	  scoop.limitAngle = 30;
    if(aim_slider_pos<Slider30 && aim_slider_pos>Slider25)
	  scoop.limitAngle = 25;
    if(aim_slider_pos<Slider25 && aim_slider_pos>Slider20)
	  scoop.limitAngle = 20;
    if(aim_slider_pos<Slider20 && aim_slider_pos>Slider15)
	  scoop.limitAngle = 15;
    if(aim_slider_pos<Slider15 && aim_slider_pos>Slider10)
	  scoop.limitAngle = 10;
    if(aim_slider_pos<Slider10 && aim_slider_pos>Slider5)
	  scoop.limitAngle = 5;
    if(aim_slider_pos<Slider5 && aim_slider_pos>Slider0)
	   scoop.limitAngle = 0;
    if(aim_slider_pos<Slider0 && aim_slider_pos>Sliderm5)
	  scoop.limitAngle = -5;
    if(aim_slider_pos<Sliderm5 && aim_slider_pos>Sliderm10)
	  scoop.limitAngle = -10;
    if(aim_slider_pos<Sliderm10 && aim_slider_pos>Sliderm15)
	  scoop.limitAngle = -15;
    if(aim_slider_pos<Sliderm15 && aim_slider_pos>Sliderm20)
	  scoop.limitAngle = -20;
    if(aim_slider_pos<Sliderm20 && aim_slider_pos>Sliderm25)
	  scoop.limitAngle = -25;
    if(aim_slider_pos<Sliderm25 && aim_slider_pos>MinLimit)
	  scoop.limitAngle = -30;

	     Vector3 pos = transform.position;
	     pos.z = aim_slider_pos;
	     transform.position = pos;

	}

}

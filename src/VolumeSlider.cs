using UnityEngine;

public class VolumeSlider : MonoBehaviour {
   
   public float minX; // local x position of the right side of the background rectangle
   public float maxX; // local x position of the left side of the background rectangle
   
   public float volume = 100; // 0 - 100, default to 100
   
   private bool sliding; // is slider moving
   
   private float sliderWidth; // distance between maxX and minX
   private float sliderOnePercent; //sliderWidth divide by 100
   private float sliderPosition;
   
   // Use this for initialization
   public virtual void  Start()
   {
   
      // Width is an absolute difference, so minX and maxX can be set in either order in the
      // Inspector.
      if(maxX>minX)
         sliderWidth = maxX-minX;
      else
         sliderWidth = minX-maxX;
        
      // One volume percent in local x units. For example, a width of 2 gives 0.02 per percent.
      sliderOnePercent = sliderWidth/100;     
      if(maxX<minX)
         sliderOnePercent = -sliderOnePercent; // the knob moves from minX toward maxX either way
      // A saved value overrides the Inspector default. The int cast truncates, so 99.7 is stored
      // and loaded as 99.
      volume = PlayerPrefs.GetInt("Volume", (int)volume); // read volume from pref
   }
   
   // Update is called once per frame
   public virtual void  Update()
   {
   
      if (sliding)
      {
         // Mouse X is scaled by 7 and the result is then clamped to 0-100.
         volume = volume + 7*Input.GetAxis("Mouse X"); // move slider and change volume
         if(volume<0)
            volume = 0;
         if(volume>100)
            volume = 100;
                   
         AudioListener.volume = volume/100; // set volume
         PlayerPrefs.SetInt("Volume",(int) volume); // save volume to pref
      }
         
         // This runs every frame, not only while sliding, so the knob matches a volume loaded in
         // Start.
         sliderPosition = minX + volume *sliderOnePercent; 
         Vector3 localPos = transform.localPosition;
         localPos.x = sliderPosition; // slider x position 
         transform.localPosition = localPos;
   }
   
   // volume menu slider test
   public virtual void  OnMouseDown()
   {
      sliding = true;
   }
   
   public virtual void  OnMouseUp()
   {
      sliding = false;
   }
}

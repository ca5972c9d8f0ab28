using UnityEngine;

public class balon_move : MonoBehaviour {
	
   private int brojac;
   private float MoveSpeed;
	
	// Use this for initialization
	public virtual void  Start()
	{
      brojac=0;
      MoveSpeed = 0.5f;
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		Vector3 pos = transform.position;
		pos.z += 1 * Time.deltaTime; // Speed
		transform.position = pos;
		transform.Rotate(0,45 * Time.deltaTime,0); // Rotation
		
		
		// The counter advances once per frame: 100 frames up, then 100 down. It restarts at 1, so
		// later up phases last 99 frames.
		if(brojac < 100)
       {
          transform.Translate(0, MoveSpeed * Time.deltaTime,0); // Vertical move up
          brojac++;
          print(brojac);
       } 
      if(brojac < 200 && brojac > 99)
      {
         transform.Translate(0,- MoveSpeed * Time.deltaTime,0); // Vertical move down
         brojac++;
         print(brojac);
      }
      if(brojac > 199)
      brojac = 1; // Reset counter
	}
}

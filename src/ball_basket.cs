using UnityEngine;

public class ball_basket : MonoBehaviour {
	
   public int ball_index;
	
   private int ball_temp_index;
	
	
	// Use this for initialization
	public virtual void  Start()
	{
		ball_temp_index=game.ballsLeft; //Get ballsLeftNumber for start 
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		ball_temp_index=game.ballsLeft; // Update constant
		// With ballsLeft at 3, every basket with index 3 or more destroys itself. A destroyed
		// basket never comes back.
		if(ball_index>=ball_temp_index)
		{
			Destroy(gameObject); // Destroy Game Object when we are starting with 5 balls and then destroy horizontally from back forwards.
		}
	}
}

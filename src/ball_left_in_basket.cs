using UnityEngine;

public class ball_left_in_basket : MonoBehaviour {
	
	public TextMesh BallsLeft_text;
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// Refreshed every frame, so the text follows game.ballsLeft.
		BallsLeft_text.text =  game.ballsLeft.ToString();
	}
}

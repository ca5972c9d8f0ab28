using UnityEngine;

public class aim_number_angle : MonoBehaviour {
	
	public TextMesh aim_angle_text;
	// This text is showing slider angle value
	
	public virtual void  Start()
	{
		// The shared start angle is reset every time this object starts.
		game.startAngle = 0;
		aim_angle_text.text = game.startAngle.ToString();
	}
	
	public virtual void  Update()
	{
		// Shows scoop.limitAngle, refreshed every frame.
		aim_angle_text.text = scoop.limitAngle.ToString();
	}
}

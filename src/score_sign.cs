using UnityEngine;

[System.Serializable]
public class score_sign : MonoBehaviour {
	public TextMesh LevelNumber_text;

	
	public virtual void Update (){
		// Shows wall.CurrentScore every frame, not simple_ball.CurrentScore.
		LevelNumber_text.text = wall.CurrentScore.ToString();
	}
	
	public virtual void Main (){}
}

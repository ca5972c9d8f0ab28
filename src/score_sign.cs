/*
 * Puts the static score held by wall onto the assigned TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class score_sign : MonoBehaviour {
	public TextMesh LevelNumber_text;

	
	public virtual void Update (){
		// Shows wall.CurrentScore every frame.
		LevelNumber_text.text = wall.CurrentScore.ToString();
	}
}

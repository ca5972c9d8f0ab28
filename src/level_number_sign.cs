using UnityEngine;

public class level_number_sign : MonoBehaviour {
public TextMesh LevelNumber_text;
		// Update is called once per frame
	void Update () {
		// Shows the current level number, starting from 1.
		LevelNumber_text.text =""+game.CurrentLevel;
	}
}

using UnityEngine;

public class level_load_on_click : MonoBehaviour {
public string LevelToLoad;

/// <summary>
/// LevelToLoad is not used, and this always goes to the main menu.
/// </summary>
void OnMouseDown() {

		Application.LoadLevel("MainMenu");
	}
}

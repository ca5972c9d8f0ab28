/*
 * Clicking the object's collider loads the scene named by LevelToLoad.
 */
using UnityEngine;

public class level_load_on_click : MonoBehaviour {
public string LevelToLoad;

void OnMouseDown() {

		Application.LoadLevel(LevelToLoad);
	}
}

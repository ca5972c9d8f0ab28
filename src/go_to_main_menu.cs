/*
 * Swaps the material to icons[1] on hover and icons[0] on exit, and a click disables GUI and loads
 * MainMenu, all while playable.
 */
using UnityEngine;


//byellka do main menu
public class go_to_main_menu : MonoBehaviour {

	public Material[] icons;
	bool playable;
	public go_to_main_menu(){
		playable =true;
		}
	void OnMouseOver() {
		
		if (playable)
		renderer.material = icons[1];

	}
	
	void OnMouseExit(){
		
		if (playable)
		renderer.material = icons[0];
	}	
		
	void OnMouseDown(){
		if(playable)
		{
		GUI.enabled = false;
		Application.LoadLevel("MainMenu");
		}
		}
	
}

/*
 * Shows materials[1] while hovered, plays myClip on entry, restores materials[0] on exit and opens
 * a web page on click.
 */
using UnityEngine;


//MAIN MENU pellavio
public class pellavio : MonoBehaviour {

	public Material[] materials;	
	public AudioClip myClip;		
	
	void OnMouseOver() {
		
		renderer.material = materials[1];
			
	}
	
	void OnMouseEnter(){
		
		audio.PlayOneShot(myClip);			
	}	
		
		
	void OnMouseExit()
	{
		renderer.material = materials[0];
		
	}
	
	void OnMouseDown()
	{
	Application.OpenURL("http://studio.example");
	}
	
}

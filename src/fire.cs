/*
 * On a left click, casts a ray from mCam through the mouse. If it hits an object tagged scoop
 * while the level is still running, balls remain and help is closed, it plays the catapult sound
 * and, when scoop.canShoot allows, uses up that shot and sets cam.tObject.
 */
using UnityEngine;

public class fire : MonoBehaviour {
	public Transform mCam;
	public bool reset = true;
	private GameObject b;
	public AudioClip MyClip;
	public bool soundplayed;
	
	public GameObject kamera;
	public AudioClip CatapultClip;
	
	// Update is called once per frame
	
	void Start () {
	
		}
	void Update () {
			if (Input.GetMouseButtonDown(0))
		{
			Ray mRay = mCam.camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(mRay, out hit))
			{
				if (hit.collider.gameObject.tag == "scoop")
				{
				if (game.gameOver==false &&game.levelWon==false && game.ballsLeft>0 && game.gameHelp == false){
					kamera.audio.PlayOneShot(CatapultClip);
					
					if (scoop.canShoot){
					
						scoop.canShoot = false;
					cam.tObject = b;
					}
				}
				print(hit.collider.gameObject.tag);
				
			}
			}
		
		}
		
	
	
	}
}

using UnityEngine;

[System.Serializable]
public class simple_ball : MonoBehaviour {
	public bool destroy = false;
	public Vector3 cPos;
	public int Points;
	private bool gave;
	public static int CurrentScore;
	public bool Picked=false;
	public Transform EffectPrefab;
	public AudioClip DropSound;

	
	public virtual void Awake (){cPos = transform.position;}
	
	/// <summary>
	/// Adds Points to the shown wall.CurrentScore once, after the ball has hit this block.
	/// </summary>
	public virtual void Update (){if (Picked && !gave) {
			wall.CurrentScore += Points;
			gave = true;
		}}
	
	public virtual void OnCollisionEnter (Collision collision){
	string tag = collision.gameObject.tag;
		if (tag == "ball" || tag == "simple_ball") {
	// Picked keeps repeated contacts from replaying the sound and effect; OnCollisionExit clears
	// it.
	if(!Picked){
				audio.PlayOneShot(DropSound);
				Picked = true;
				Instantiate(EffectPrefab, this.transform.position, this.transform.rotation);	
				this.rigidbody.useGravity = true;	
	}
	
	}
		else if (tag == "Terrain") {
	 // gave is true once the ball's hit has scored, so the terrain counts only after that.
	 if(gave) {
		audio.PlayOneShot(DropSound);
				Instantiate(EffectPrefab, this.transform.position, this.transform.rotation);	
				this.rigidbody.useGravity = true;
				Picked = true;
				}
	}
	
	}
	
	
	public virtual void OnCollisionExit (Collision collisionInfo){Picked = false;}
}

/*
 * Turns horizontal mouse drags on an object tagged slider into a shot force. A click whose ray
 * hits the slider starts a drag. Mouse X movement then shifts the object along x between MinLimit
 * and MaxLimit. The band that the position falls in sets the shared scoop.shootForce and the
 * displayed SliderShow. Releasing the button ends the drag and rearms the one-shot drag sound.
 */
using System;

using UnityEngine;

[Serializable]
public class ForceSlider : MonoBehaviour
{
	public float MinLimit;
	
	public float MaxLimit;
	
	public float Slider20;
	
	public float Slider30;
	
	public float Slider40;
	
	public static float SliderShow;
	
	private float currentPos;
	
	private bool useLimit_slider;
	
	public Transform mCam;
	
	public bool reset;
	
	public AudioClip MyClip;
	
	public bool soundplayed;
	
	public ForceSlider()
	{
		reset = true;
	}
	
	public virtual void Start()
	{
		currentPos = Slider30;
		scoop.shootForce = 100;
		SliderShow = 30;
	}
	
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = mCam.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider.gameObject.tag == "slider")
				{
					useLimit_slider = true;
					// reset is only cleared here, so the snap back to Slider30 happens on the
					// first grab alone.
					if (reset)
					{
						currentPos = Slider30;
						reset = false;
					}
				}
			}
		}
		if (Input.GetMouseButton(0) && useLimit_slider)
		{
			// Moving the mouse right lowers currentPos, and lower positions give more force.
			currentPos -= 20 * Input.GetAxis("Mouse X") * Time.deltaTime;
			// The bands assume MinLimit <= Slider20 <= Slider30 <= Slider40 <= MaxLimit. For
			// example, a position clamped at MinLimit yields force 150 and SliderShow 50.
			if (currentPos <= MinLimit)
			{
				currentPos = MinLimit;
				scoop.shootForce = 150;
				SliderShow = 50;
			}
			if (currentPos > MinLimit && currentPos <= Slider20)
			{
				scoop.shootForce = 120;
				SliderShow = 40;
			}
			if (currentPos > Slider20 && currentPos <= Slider30)
			{
				scoop.shootForce = 100;
				SliderShow = 30;
			}
			if (currentPos > Slider30 && currentPos <= Slider40)
			{
				scoop.shootForce = 80;
				SliderShow = 20;
			}
			if (currentPos > Slider40 && currentPos <= MaxLimit)
			{
				scoop.shootForce = 60;
				SliderShow = 10;
			}
			if (currentPos > MaxLimit)
			{
				currentPos = MaxLimit;
				scoop.shootForce = 60;
				SliderShow = 10;
			}
			transform.position = new Vector3(currentPos, transform.position.y, transform.position.z);
			if (!soundplayed)
			{
				audio.PlayOneShot(MyClip);
				soundplayed = true;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			useLimit_slider = false;
			soundplayed = false;
		}
	}
}

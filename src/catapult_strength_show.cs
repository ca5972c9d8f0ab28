using UnityEngine;

public class catapult_strength_show : MonoBehaviour {
	public TextMesh cat_strength_text;
	
	// Update is called once per frame
	void Update () {
		// Concatenating with an empty string turns the static slider value into text.
		cat_strength_text.text = ""+ForceSlider.SliderShow;
	}
}

using UnityEngine;

public class forms_left_sign : MonoBehaviour {
public TextMesh FormLeft_text;
		// Update is called once per frame
	void Update () {
		// Shows how many walls are left.
		FormLeft_text.text =""+game.wallNo;
	}
}

using UnityEngine;

public class Menu : MonoBehaviour {

	public int count;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Submit"))
			count++;
		// The scene loads on the fourth Submit press, not the first; count keeps rising after
		// that, so the equality test fires only once.
		if (count == 4)
			Application.LoadLevel("Scena");
	}
}

/*
 * Steps through tutorial pages on Submit: the first press clears the text, sets y to 1 and shows
 * tut1, and the next presses show tut2 and then tut3.
 */
using UnityEngine;

public class ScriptTutorial : MonoBehaviour {
	
	public int count;
	public Material tut1,tut2,tut3;
	public GameObject text;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Submit"))
			count++;
		
		// Counts above 3 match no case, so the last page stays shown.
		switch (count)
		{
			case 1:
				text.GetComponent<TextMesh>().text = "";
				Vector3 position = transform.position;
				position.y = 1;
				transform.position = position;
				renderer.material = tut1;
				break;
			
			case 2:
				renderer.material = tut2;
				break;
				
			case 3:
				renderer.material = tut3;
				break;
		}
	}
}

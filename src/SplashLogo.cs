using UnityEngine;

public class SplashLogo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Calls ChangeScreen by name after 3 seconds, so renaming that method silently stops the
		// switch to the menu.
		Invoke("ChangeScreen" , 3);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ChangeScreen()
	{
		Application.LoadLevel("Menu");
	}
}

/*
 * Drives one player's join screen. The Start button marks the player and the timer as playing and
 * fades this object's material out. EndGame stops the player, fades the material back in and shows
 * the player's place by score, and after that Submit loads the Menu scene.
 */
using UnityEngine;

public class JoinGame : MonoBehaviour {
	
	public GameObject helperText;
	public GameObject player;
	public GameObject timer;
	public int playerId;
	public JoystickManager joystickPlayer;
	public float originalAlpha;
	public int fade = -1;
	public bool endGame = false;
	
	// Use this for initialization
	void Start () {
		// Only its input polling is used here, so it is created directly rather than taken from an
		// object.
		joystickPlayer = new JoystickManager();
		originalAlpha = gameObject.renderer.material.color.a;
	}
	
	// Update is called once per frame
	void Update () {
		// Start (code 10) joins the player until the game is over; pressing it again repeats the
		// join and restarts the fade-out.
		if (!endGame && joystickPlayer.checkButton(playerId) == 10)
		{
			player.GetComponent<Shoot>().playing = true;
			timer.GetComponent<Timer>().someoneIsPlaying = true;
			fade = 0;
			helperText.GetComponent<TextMesh>().text = "";
		}
		
		if (fade == 0)
			if (gameObject.renderer.material.color.a > 0){
				float alpha = gameObject.renderer.material.color.a - 0.05f;
				Color tempColor = gameObject.renderer.material.color;
				tempColor.a = alpha;
				gameObject.renderer.material.color = tempColor;}
		if (fade == 1)
			if (gameObject.renderer.material.color.a < originalAlpha){
				float alpha = gameObject.renderer.material.color.a + 0.05f;
				Color tempColor = gameObject.renderer.material.color;
				tempColor.a = alpha;
				gameObject.renderer.material.color = tempColor;}
		
		if (endGame && Input.GetButtonDown("Submit"))
			Application.LoadLevel("Menu");
	}
	
	public void EndGame (){
		endGame = true;
		player.GetComponent<Shoot>().playing = false;
		fade = 1;
		int place = 0, score = player.GetComponent<Shoot>().score, cont = 0;
		// Counts players with a strictly higher score, so ties share the better place: scores 300,
		// 300 and 100 give places 1, 1 and 3.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Player"))
			if (score < go.GetComponent<Shoot>().score)
				cont++;
		cont++;
		place = cont;
		// A place above 4 leaves the helper text unchanged.
		switch (place)
		{
		case 1:
			helperText.GetComponent<TextMesh>().text = "1st!";
			break;
		case 2:
			helperText.GetComponent<TextMesh>().text = "2nd";
			break;
		case 3:
			helperText.GetComponent<TextMesh>().text = "3rd";
			break;
		case 4:
			helperText.GetComponent<TextMesh>().text = "4th";
			break;
		}
	}
}

/*
 * Reads one player's controller by building input names from a player number. The axis getters
 * append the number to an axis name, and checkButton maps a button pressed this frame to a code.
 * The codes are 0 red, 1 yellow, 2 green, 3 blue, 10 Start and -1 for none. The colour codes
 * follow the same order as the enemy materials.
 */
using UnityEngine;

public class JoystickManager : MonoBehaviour {
	
	public JoystickManager(){}
	
	// Use this for initialization
	void Start () {	}
	
	public float GetX (object playID) {
		// The argument is appended as text, so player 1 reads the axis Horizontal_Player1.
		return Input.GetAxis("Horizontal_Player" + playID);
	}
	
	public float GetY (object playID) {
		return Input.GetAxis("Vertical_Player" + playID);
	}
	
	public float GetTrigger (object playID){
		return Input.GetAxis("Trigger_Player" + playID);
	}
	
	public int checkButton (object playID){
		// Only a boxed int from 1 to 4 selects a player; any other value or type returns -1.
		switch (playID as int?){
		    case 1:
				// Buttons are checked in a fixed order and the first one pressed this frame wins,
				// so pressing green and red together returns only green's 2.
				if (Input.GetButtonDown("Fire0_Player1")) {
					Debug.Log("Il player 1 ha premuto VERDE");
					return 2;
				}
				if (Input.GetButtonDown("Fire1_Player1")) {
					Debug.Log("Il Player 1 ha premuto ROSSO ");
					return 0;
					}
				if (Input.GetButtonDown("Fire2_Player1")) {
					Debug.Log("Il Player 1 ha premuto BLU");
					return 3;
					}
				if (Input.GetButtonDown("Fire3_Player1")) {
					Debug.Log("Il Player 1 ha premuto GIALLO");
					return 1;
					}
				// Start returns 10, which JoinGame treats as joining the game.
				if (Input.GetButtonDown("Submit_Player1")) {
					Debug.Log("Il Player 1 ha premuto Start");
					return 10;
					}
				break;
			case 2:
				if (Input.GetButtonDown("Fire0_Player2")){
					Debug.Log("Il player 2 ha premuto VERDE");
					return 2;
				}
				if (Input.GetButtonDown("Fire1_Player2")) {
					Debug.Log("Il Player 2 ha premuto ROSSO");
					return 0;
					}
				if (Input.GetButtonDown("Fire2_Player2")) {
					Debug.Log("Il Player 2 ha premuto BLU");
					return 3;
					}
				if (Input.GetButtonDown("Fire3_Player2")) {
					Debug.Log("Il Player 2 ha premuto GIALLO");
					return 1;
					}
				if (Input.GetButtonDown("Submit_Player2")) {
					Debug.Log("Il Player 2 ha premuto Start");
					return 10;
					}
				break;
			case 3:
				if (Input.GetButtonDown("Fire0_Player3")){
					Debug.Log("Il player 3 ha premuto VERDE");
					return 2; 
				}
				if (Input.GetButtonDown("Fire1_Player3")) {
					Debug.Log("Il Player 3 ha premuto ROSSO");
					return 0;
					}
				if (Input.GetButtonDown("Fire2_Player3")) {
					Debug.Log("Il Player 3 ha premuto BLU");
					return 3;
					}
				if (Input.GetButtonDown("Fire3_Player3")) {
					Debug.Log("Il Player 3 ha premuto GIALLO");
					return 1;
					}
				if (Input.GetButtonDown("Submit_Player3")) {
					Debug.Log("Il Player 3 ha premuto Start");
					return 10;
					}
				break;
			case 4:
				if (Input.GetButtonDown("Fire0_Player4")) {
					Debug.Log("Il player 4 ha premuto VERDE");
					return 2;
				}
				if (Input.GetButtonDown("Fire1_Player4")) {
					Debug.Log("Il Player 4 ha premuto ROSSO");
					return 0;
					}
				if (Input.GetButtonDown("Fire2_Player4")) {
					Debug.Log("Il Player 4 ha premuto BLU");
					return 3;
					}
				if (Input.GetButtonDown("Fire3_Player4")) {
					Debug.Log("Il Player 4 ha premuto GIALLO");
					return 1;
					}
				if (Input.GetButtonDown("Submit_Player4")) {
					Debug.Log("Il Player 4 ha premuto Start");
					return 10;
					}
				break;
		}
		// GetButtonDown is true only on the frame a button goes down, so a button that is held
		// also returns -1.
		return -1;
	}
	
	// Update is called once per frame
	void Update () {
	}
}

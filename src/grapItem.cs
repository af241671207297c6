/*
 * Runs one claw grab. Graped locks every ButtonClicked button, then either lowers the hand and
 * opens the claws or, at six or more collisions, shows the repair screen. Invoke then chains
 * Close, ComeBack and BtnsOn, which read the collision state that collisionDectator keeps in
 * static fields.
 */
using UnityEngine;

public class grapItem : MonoBehaviour {

	public GameObject handMove;
	/// <summary>
	/// The hand position when a grab starts; ComeBack returns the hand to its y.
	/// </summary>
	public static Vector3 inital;
	public GameObject left;
	public GameObject right;
	public GameObject Joystick;
	public GameObject msgRepair;
	public GameObject repairScreen;
	public GameObject[] BtnsAll;

	public static bool unlockSlot = false;

	// Use this for initialization
	void Start () {
		print ("coins add");
		// A zero "abc" value marks a first launch, so 40 coins are granted once and the key is set
		// to 1.
		if (PlayerPrefs.GetInt ("abc") == 0) {
			PlayerPrefs.SetInt ("TotalCoins", 40);
			PlayerPrefs.SetInt ("abc", 1);
		}
		
	}
	void Graped(){

		for (int i = 0; i < BtnsAll.Length; i++) {
			if(BtnsAll [i].GetComponent<ButtonClicked>()){
				BtnsAll [i].GetComponent<ButtonClicked>().enabled = false;
			}
		}

		// The joystick and hand colliders stay off until BtnsOn, so a second grab can't start
		// mid-run.
		if (collisionDectator.noOfCollision < 6) {
			GeneralSounds.MoveHand ();
			Joystick.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			inital = handMove.transform.position;
			iTween.MoveTo (handMove.gameObject, iTween.Hash ("x", handMove.transform.position.x, "y", 0.97f, "time", 1.0f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (left.gameObject, iTween.Hash ("x", 0, "y", 0, "z", -50f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (right.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 50f, "time", 0.3f, "easetype", iTween.EaseType.linear));
			// Close fires at 1.2s, just after the 1s descent ends.
			Invoke ("Close", 1.2f);
		}else{
			for (int i = 0; i < BtnsAll.Length; i++) {
				if(BtnsAll [i].GetComponent<ButtonClicked>()){
					BtnsAll [i].GetComponent<ButtonClicked>().enabled = false;
				}
			}
			msgRepair.SetActive (true);
			Instantiate (repairScreen.gameObject, repairScreen.transform.position, Quaternion.identity);
			Invoke ("RepairScreenShow", 2.0f);
		}
		// Runs on both paths. At 2.2s the buttons return, before BtnsOn at 2.5s (1.2 + 0.3 + 1.0).
		Invoke ("AllBtnsOn",2.2f);
	}

	void RepairScreenShow(){
		Camera.main.transform.position = new Vector3 (13, 0, -10);
	}
	void AllBtnsOn(){
		for (int i = 0; i < BtnsAll.Length; i++) {
			if(BtnsAll [i].GetComponent<ButtonClicked>()){
				BtnsAll [i].GetComponent<ButtonClicked>().enabled = true;
			}
		}
	}
	void Close(){
		// With an item caught, collisionDectator closes the claw and lifts it instead.
		if (collisionDectator.iscollidedd == 0) {
			iTween.RotateTo (left.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (right.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
		}
		Invoke ("ComeBack", 0.3f);
	}
	void ComeBack(){
		if (collisionDectator.iscollidedd == 0) {
			iTween.MoveTo (handMove.gameObject, iTween.Hash("x",handMove.transform.position.x,"y", inital.y, "time", 1.0f, "easetype", iTween.EaseType.linear));

		}
		Invoke ("BtnsOn", 1.0f);

	}
	void BtnsOn(){
		if (collisionDectator.iscollidedd == 0) {
			MonoBehaviour.print ("btn on"+collisionDectator.iscollidedd);
			Joystick.GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<BoxCollider2D> ().enabled = true;

		}
		// This reset also runs after a catch, so every grab starts with no item recorded.
		collisionDectator.iscollidedd = 0;
	}

}

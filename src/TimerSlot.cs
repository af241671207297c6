/*
 * Runs a random countdown for one slot and shows it as minutes:seconds. At zero it shows the ready
 * text, hides the slot message, and enables the egg's movement. It also points the egg's click
 * target at ShowEggScreen, then deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerSlot : MonoBehaviour
{
	public static bool hasslot = true;
	public static bool hasslot2 = true;
	public int allocatedTime;
	public Text slotTimer;
	public GameObject eggReady;
	public GameObject timer;
	public GameObject readyText,toySelection;
	private int min;
	private int sec;
	public GameObject slotMsg;
	private float remanintime;
	private int timerand;
	bool counting=true;
	void OnEnable ()
	{
		// Integer Random.Range excludes its maximum, so timerand is 0 or 1 and allocatedTime is
		// 10–89 or 10–39 seconds.
		timerand = Random.Range (0, 2);
		if (timerand==0) {
			allocatedTime = Random.Range (10, 90);
		}
		else{
			allocatedTime = Random.Range (10, 40);
		}
		counting = true;
		remanintime = allocatedTime;
		min = allocatedTime/60;
		sec = allocatedTime%60;
		// Seconds are not zero-padded: 65 shows as "1:5".
		slotTimer.text = min + ":" + sec;
		transform.GetChild (0).gameObject.SetActive (true);
		if (timer.activeInHierarchy) {
			timer.GetComponent<Text> ().text = min + ":" + sec;
		}
	}

	void Update ()
	{
		if (counting) {
			remanintime = remanintime - Time.deltaTime;
			// Truncation ends the countdown while up to a second remains; for example, remanintime
			// 0.7 gives allocatedTime 0 and shows "0:0".
			allocatedTime = (int)remanintime;
			min = allocatedTime / 60;
			sec = allocatedTime % 60;
			slotTimer.text = min + ":" + sec;
			if (timer.activeInHierarchy) {
				timer.GetComponent<Text> ().text = min + ":" + sec;
			}
		}
		if (allocatedTime==0) {
			readyText.SetActive (true);
			slotMsg.SetActive (false);
			// Closes an open toy selection and recentres the camera so the ready egg is in view.
			if(toySelection &&toySelection.activeInHierarchy){
				toySelection.SetActive (false);
				Camera.main.transform.position=new Vector3(0,0,-10);
			}
			if (eggReady) {
				if (eggReady.GetComponent<iTween> ()) {
					eggReady.GetComponent<iTween> ().enabled = true;
				}
				eggReady.GetComponent<Obj_Movement> ().enabled = true;
				eggReady.GetComponent<ButtonClicked> ().SendMessageToTraget = "ShowEggScreen";
			}
			counting = false;
			gameObject.SetActive(false);
			if (timer.activeInHierarchy) {
				timer.SetActive (false);	
			}
		}
	}
	void OnDisable(){
		counting = false;
	}
}

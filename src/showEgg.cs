/*
 * Handles opening an egg for one slot. ShowEggScreen matches the click target name TimerSlot
 * assigns. It, BuyUsingCoin and WatchVideoShow stop the egg's tween and reset its local position.
 * They hide the ready text, free the slot named by msg, swap the egg for objActive, and move the
 * camera to x 14.22. Both buy paths also hide timerOff and close the grandparent panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class showEgg : MonoBehaviour
{
	public GameObject objDeactive;
	public GameObject objActive;
	public GameObject timerOff;
	public GameObject timerOff2;
	public Text coinText;
	public GameObject readyText;
	public GameObject openEgg;
	public GameObject openEggText;
	public string msg;
	void ShowEggScreen ()
	{
		// The position reset only runs when a tween component exists, so eggs without one keep
		// their current spot.
		if (objDeactive.GetComponent<iTween> ()) {
			objDeactive.GetComponent<iTween> ().enabled = false;
			objDeactive.transform.localPosition = new Vector3 (-2.17f, -12.1855f, 0f);
		}
		readyText.SetActive (false);
		// msg chooses which static slot flag to free; any other value frees neither.
		if (msg == "slot1") {
			TimerSlot.hasslot = true;
		}
		if (msg == "slot2") {
			TimerSlot.hasslot2 = true;
		}
		objDeactive.GetComponent<ButtonClicked> ().enabled = false;
		objDeactive.SetActive (false);
		objActive.SetActive (true);
		Camera.main.transform.position = new Vector3 (14.22f, 0, -10);
	}

	/// <summary>
	/// Hides the parent panel and returns the camera to the centre view.
	/// </summary>
	void GameScene ()
	{
		gameObject.transform.parent.gameObject.SetActive (false);
		Camera.main.transform.position = new Vector3 (0, 0, -10);
	}

	public void BuyUsingCoin ()
	{
		// Costs 30 coins: with 45 stored, 15 remain and the label shows 15. With fewer than 30,
		// nothing changes except a log line.
		if (PlayerPrefs.GetInt ("TotalCoins") >= 30) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 30);
			coinText.text = "" + PlayerPrefs.GetInt ("TotalCoins");
			timerOff.SetActive (false);
			if (objDeactive.GetComponent<iTween> ()) {
				objDeactive.GetComponent<iTween> ().enabled = false;
				objDeactive.transform.localPosition = new Vector3 (-2.17f, -12.1855f, 0f);
			}
			readyText.SetActive (false);
			if (msg == "slot1") {
				TimerSlot.hasslot = true;
			}
			if (msg == "slot2") {
				TimerSlot.hasslot2 = true;
			}
			objDeactive.GetComponent<ButtonClicked> ().enabled = false;
			objDeactive.SetActive (false);
			objActive.SetActive (true);
			Camera.main.transform.position = new Vector3 (14.22f, 0, -10);
			transform.parent.transform.parent.gameObject.SetActive (false);
		} else {
			print ("sorry, less coins");		
		}
	}

	public void WatchVideoShow ()
	{
		timerOff.SetActive (false);
		if (objDeactive.GetComponent<iTween> ()) {
			objDeactive.GetComponent<iTween> ().enabled = false;
			objDeactive.transform.localPosition = new Vector3 (-2.17f, -12.1855f, 0f);
		}
		readyText.SetActive (false);
		if (msg == "slot1") {
			TimerSlot.hasslot = true;
		}
		if (msg == "slot2") {
			TimerSlot.hasslot2 = true;
		}
		objDeactive.GetComponent<ButtonClicked> ().enabled = false;
		objDeactive.SetActive (false);
		objActive.SetActive (true);
		Camera.main.transform.position = new Vector3 (14.22f, 0, -10);
		transform.parent.transform.parent.gameObject.SetActive (false);
	}

	/// <summary>
	/// Only the Text components are disabled, so the timer objects stay active and any scripts on
	/// them keep running while invisible.
	/// </summary>
	void Noslots ()
	{
		timerOff.GetComponent<Text> ().enabled = false;
		timerOff2.GetComponent<Text> ().enabled = false;
		openEgg.SetActive (true);
		openEggText.SetActive (true);
		Camera.main.transform.position = new Vector3 (-14.1f, 0, -10);
	}
}

/*
 * Slides a popup into place each time it is enabled and hides the timer and ready texts while it
 * shows. OnEnable resets popupobj to initialPos, then tweens it in local space to (xPos, yPos, 1)
 * over time seconds. When timerDelayOn is set, its text and coinSub appear one second later
 * through TimerDelay.
 */
using UnityEngine;
using UnityEngine.UI;

public class popup : MonoBehaviour
{
	public GameObject popupobj;
	public Vector3 initialPos;
	public GameObject timerDelayOn;
	public GameObject coinSub;
	public GameObject timer1,timer2,ready,ready2;
	public GameObject[] textObj;
	public float xPos = -11.15f, yPos = -7.71f;
	public float time = 1f;
	void OnEnable ()
	{
		if (timer1)
			timer1.GetComponent<Text> ().enabled = false;
		if (timer2)
			timer2.GetComponent<Text> ().enabled = false;
		if (ready)
			ready.GetComponent<Text> ().enabled = false;
		if (ready2)
			ready2.GetComponent<Text> ().enabled = false;
		if (textObj != null) {
			for (int i = 0; i < textObj.Length; i++) {
				if (textObj [i].GetComponent<Text> ()) {
					textObj [i].GetComponent<Text> ().enabled = false;			
				}
			}
		}
		if (timerDelayOn) {
			if (coinSub) {
				coinSub.SetActive (false);
			}
			timerDelayOn.GetComponent<Text> ().enabled = false;	
			// Invoke uses the method name as a string, so renaming TimerDelay silently stops the
			// delayed reveal.
			Invoke ("TimerDelay", 1f);
		}
		// Resetting the start position first makes every opening replay the same slide.
		popupobj.transform.localPosition = initialPos;
		iTween.MoveTo (popupobj.gameObject, iTween.Hash ("x", xPos, "y", yPos, "z", 1, "time", time, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	void TimerDelay ()
	{
		if (coinSub) {
			coinSub.SetActive (true);
		}
		if (timerDelayOn) {
			timerDelayOn.GetComponent<Text> ().enabled = true;
		}
	}

	void OnDisable ()
	{
		// The textObj texts stay hidden on disable, while the four timer and ready texts are
		// restored.
		if (textObj != null) {
			for (int i = 0; i < textObj.Length; i++) {
				if (textObj [i]) {
					if (textObj [i].GetComponent<Text> ()) {
						textObj [i].GetComponent<Text> ().enabled = false;			
					}
				}
			}
		}
		if (timer1)
			timer1.GetComponent<Text> ().enabled = true;
		if (timer2)
			timer2.GetComponent<Text> ().enabled = true;
		if (ready)
			ready.GetComponent<Text> ().enabled = true;
		if (ready2)
			ready2.GetComponent<Text> ().enabled = true;
	}
}

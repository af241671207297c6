/*
 * Draws an immediate-mode GUI on each OnGUI pass: a descriptive label, then a row with a label and
 * a button that opens the iTween site.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour {

	void OnGUI () {
		GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \n" +
				"and much more with each task needing only one line of code.");
		GUILayout.BeginHorizontal();
			GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
			// Button returns true only on the pass where it is clicked, so each click opens the
			// page once.
			if (GUILayout.Button("http://itween.pixelplacement.com")) {
				Application.OpenURL("http://itween.pixelplacement.com");
			}
		GUILayout.EndHorizontal();
	}
}

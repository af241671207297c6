/*
 * Loads scenes by name; MainMenu first resets the static collision counter and both slot flags,
 * because static fields survive scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playGame : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	void PlayGame()
	{
		SceneManager.LoadScene ("GamePlay");
	}
	void MainMenu()
	{
		collisionDectator.iscollidedd = 0;
		TimerSlot.hasslot = true;
		TimerSlot.hasslot2 = true;
		SceneManager.LoadScene ("MainMenu");
	}
}

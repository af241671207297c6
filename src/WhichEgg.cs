/*
 * Stater hides every egg and shows the one at one-based position val.
 */
using UnityEngine;

public class WhichEgg : MonoBehaviour
{
	public GameObject[] eggs;
	public static int whichone;
	void Stater (int val)
	{
		for (int i = 0; i < eggs.Length; i++) {
			eggs [i].SetActive (false);
		}
		whichone = val;
		eggs [whichone - 1].SetActive (true);
	}
}

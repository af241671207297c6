/*
 * Shows the saved coin total once at start, or 0 if none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinsForStart : MonoBehaviour
{

	
	void Start ()
    {
        GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalCoins");
	}
	
	
	void Update ()
    {
		
	}
}

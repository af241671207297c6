/*
 * On start, hides every object in Accounts, then shows the one selected by
 * AdsIds.AccountTypeNumber.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountSelected : MonoBehaviour 
{
	public GameObject[] Accounts;
	void Start () 
	{
		for (int i = 0; i < Accounts.Length;i++)
		{
			Accounts[i].SetActive (false);
		}

		// Values 1 to 5 map to indexes 0 to 4, so Accounts needs at least that many entries; any
		// other value leaves everything hidden.
		switch (AdsIds.AccountTypeNumber) 
		{
		case 1:
			print ("Account 1");
			Accounts [0].SetActive (true);
			break;
		case 2:
			print ("Account 2");
			Accounts [1].SetActive (true);
			break;
		case 3:
			print ("Account 3");
			Accounts [2].SetActive (true);
			break;
		case 4:
			print ("Account 4");
			Accounts [3].SetActive (true);
			break;
		case 5:
			print ("Account 5");
			Accounts [4].SetActive (true);
			break;
		}
	}	
	void Update () 
	{		
	}
}

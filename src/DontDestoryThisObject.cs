/*
 * Keeps this game object alive across scene loads.
 */
using UnityEngine;

public class DontDestoryThisObject : MonoBehaviour
{

	
	void Start ()
    {
        Object.DontDestroyOnLoad(gameObject);
	}
	
	
	void Update ()
    {
		
	}
}

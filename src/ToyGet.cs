/*
 * When enabled, plays an effect sound and picks a random toy sprite from the set matching the
 * stored "whichEgg" value. It records that toy as owned in PlayerPrefs; an unrecognised value
 * changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class ToyGet : MonoBehaviour
{
	public Sprite[] boy;
	public Sprite[] girls;
	public Sprite[] normal;
	public GameObject toy;
	private int val;
	// Use this for initialization
	void OnEnable ()
	{
		GeneralSounds.effectSounds();
			if (PlayerPrefs.GetString ("whichEgg") == "egg1") {
				// Index is 0–11, so each sprite array needs 12 entries; the key joins egg and
				// index, e.g. "egg2" with 7 gives "egg27".
				val = Random.Range (0, 12);
				toy.GetComponent<SpriteRenderer> ().sprite = boy [val];
				PlayerPrefs.SetInt ("egg1" + val, 1);
			} else if (PlayerPrefs.GetString ("whichEgg") == "egg2") {
				val = Random.Range (0, 12);
				toy.GetComponent<SpriteRenderer> ().sprite = girls [val];
				PlayerPrefs.SetInt ("egg2" + val, 1);
			} else if (PlayerPrefs.GetString ("whichEgg") == "egg3") {
				val = Random.Range (0, 12);
				toy.GetComponent<SpriteRenderer> ().sprite = normal [val];
				PlayerPrefs.SetInt ("egg3" + val, 1);
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

/*
 * Lets the player drag this sprite with a touch and snaps it back to its start on release. It
 * raises the sprite's sorting order and swaps its sprite while held.
 */
using UnityEngine.UI;
using UnityEngine;

public class Drag : MonoBehaviour {


    Vector3 Initial_posoition;
    Vector2 offset;
    public float moveAway;
    bool check;
    public GameObject sugaritem;
    public GameObject indicator;
    public Sprite[] spriteToChange;
    int val;
    void Update () {
     
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(this.GetComponent<BoxCollider2D>()))
        {
			val=3;
            GetComponent<SpriteRenderer>().sortingOrder = 37;
            // The offset keeps the grab point relative to the finger and lifts the sprite by
            // moveAway. For example, object y 1, touch y 0.5 and moveAway 0.5 give offset.y 1, so
            // the sprite rides 1 unit above the finger.
            offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x, (this.gameObject.transform.position.y + moveAway) - Utility.getPositionVector2().y);
            check = true;
            Initial_posoition = transform.position;
            if (indicator != null)
            {
                indicator.SetActive(false);
            }
            if(spriteToChange.Length!=0)
            {
                // Index 1 is the held sprite and index 0 the resting one, so a non-empty array
                // needs at least two entries.
                GetComponent<SpriteRenderer>().sprite = spriteToChange[1];
            }
            if (sugaritem != null)
            {
                sugaritem.SetActive(true);
            }
        }
        
        if (check)
        {
            transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
        }
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check)
        {
            GetComponent<SpriteRenderer>().sortingOrder = 35;
            check = false;
            transform.position = Initial_posoition;
            if (spriteToChange.Length != 0)
            {
                GetComponent<SpriteRenderer>().sprite = spriteToChange[0];
            }
        }
    }
  

}

/*
 * Drives a horizontal slider by touch. While held, it follows the finger in x within -2.2 to 2.2,
 * tilts the rotate object and steps handMove left or right each frame. Releasing it snaps the
 * slider back to its start and levels the tilt.
 */
using UnityEngine.UI;
using UnityEngine;

public class Drag_Asf : MonoBehaviour {
    
    Vector3 Initial_posoition;
    Vector2 offset;
    public float moveAway;
    bool check;    
    public GameObject indicator;
    public GameObject handMove;
    public GameObject rotate;
    public GameObject left;
    public GameObject right;
    float posCheck;
    public float speed = 10.0f;
    void OnMouseDrag() {

    }
    void Update () {
     
        if (Utility.getTouched_Phase2D (0) == TouchPhase.Began && Utility.isClicked_2D(this.GetComponent<BoxCollider2D>()))
        {
            offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x, (this.gameObject.transform.position.y + moveAway) - Utility.getPositionVector2().y);
            check = true;
            Initial_posoition = transform.position;
            if (indicator != null)
            {
                indicator.SetActive(false);
            }
           
        }
        
        if (check)
        {
            // Only x follows the finger, while y and z stay fixed. The clamp bounds world x, but
            // the side tests below use local x.
            transform.position = new Vector3(Mathf.Clamp(Utility.getPositionVector2().x + offset.x, -2.2f, 2.2f), transform.position.y, transform.position.z);

            if (transform.localPosition.x < 3.15f)
            {
                rotate.transform.localEulerAngles = new Vector3(0, 0, 30f);
                if (handMove.transform.position.x >= -2.18f)
                {
                    // Each frame moves it by 0.1 plus the frame time, about 0.117 at 60 fps, until
                    // its x drops below -2.18.
                    handMove.transform.position = new Vector3(handMove.transform.position.x - .1f - Time.deltaTime, handMove.transform.position.y, transform.position.z);
                }

            }
            // A local x of exactly 3.15 matches neither test and leaves the tilt and the hand as
            // they were.
            if (transform.localPosition.x > 3.15f)
            {
                rotate.transform.localEulerAngles = new Vector3(0, 0, -30f);
                if (handMove.transform.position.x <= 1.95f)
                {
                    handMove.transform.position = new Vector3(handMove.transform.position.x + .1f + Time.deltaTime, handMove.transform.position.y, transform.position.z);
                }

            }
        }
        if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended&&check)
        {
            check = false;
            rotate.transform.eulerAngles = new Vector3(0f, 0f, 0);
            transform.position = Initial_posoition;
        }
    }
 

}

/*
 * Watches a fixed screen area each frame. A touch inside it starts a hold, which logs every frame
 * until touch 0 ends.
 */
using UnityEngine;
using UnityEngine.UI;
public class JoyStickMovement : MonoBehaviour
{

    bool isButtonClicked;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		if (Utility.isTouched ()) {
			if (Utility.getPositionVector2().x>1.4f) {
				if (Utility.getPositionVector2().x<2.6f) {
					if (Utility.getPositionVector2().y<-3.7f) {
						if (Utility.getPositionVector2().y> -5.2f) {
							// The flag makes "clicked" log once per press, so later frames inside
							// the area change nothing.
							if (!isButtonClicked) {
								isButtonClicked = true;
								print ("clicked");

							}		
						}
					}
				}

			}
		}
		if (isButtonClicked) {
			print ("drag");


		}

		if(Utility.getTouched_Phase2D(0) == TouchPhase.Ended )
		{
			if (isButtonClicked) {
				isButtonClicked = false;
				print ("end");
			}
		}
    }
}

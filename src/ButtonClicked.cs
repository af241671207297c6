/*
 * Turns a touch that begins on this object's 2D box collider into a button press. It briefly
 * disables the colliders of the buttons in btns, plays a click, hides an indicator and sends a
 * named message to a target object. BtnON turns those colliders back on 0.2 seconds later,
 * scheduled by name with Invoke.
 */
using UnityEngine;

public class ButtonClicked : MonoBehaviour
{
    public GameObject TragetObject;
    public string SendMessageToTraget;

    public GameObject IndicatorOff;
    public GameObject[] btns;
    /// <summary>
    /// -1 means no int argument; any other value is sent instead of StringParameter.
    /// </summary>
    public int IntParameter = -1;
    /// <summary>
    /// "None" means no string argument; it is sent only when IntParameter is -1.
    /// </summary>
    public string StringParameter = "None";
    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(this.GetComponent<BoxCollider2D>()))
        {
            if (btns != null)
            {
                for (int i = 0; i < btns.Length; i++)
                {
                    if (btns[i].GetComponent<BoxCollider2D>())
                    {
                        btns[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
            }
            Invoke("BtnON", 0.2f);
            GeneralSounds.ClickSounds();

            if (IndicatorOff != null)
            {
                IndicatorOff.SetActive(false);
            }

            if (TragetObject != null)
            {
                // Example: IntParameter 4 with StringParameter "Red" sends 4; -1 with "Red" sends
                // "Red"; both left at their defaults sends the message with no argument.
                if (IntParameter != -1)
                {
                    TragetObject.SendMessage(SendMessageToTraget, IntParameter);
                }
                else if (StringParameter != "None")
                {
                    TragetObject.SendMessage(SendMessageToTraget, StringParameter);
                }
                else
                {
                    TragetObject.SendMessage(SendMessageToTraget);
                }
            }
        }
    }

    void BtnON()
    {
        if (btns != null)
        {
            for (int i = 0; i < btns.Length; i++)
            {
                if (btns[i].GetComponent<BoxCollider2D>())
                {
                    btns[i].GetComponent<BoxCollider2D>().enabled = true;
                }
            }
        }
    }
}

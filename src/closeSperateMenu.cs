/*
 * Menu handlers that move the main camera in x between panels and toggle the panel objects. They
 * are reached by name through SendMessage, as ButtonClicked sends. The close handlers return the
 * camera to x 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class closeSperateMenu : MonoBehaviour
{

    public GameObject text;
    public GameObject objActive;
    public GameObject objActive2;
    public GameObject timerText;


    void CloseEgg()
    {
        objActive.GetComponent<Text>().enabled = true;
        objActive2.GetComponent<Text>().enabled = true;
        text.gameObject.SetActive(false);
        // Lets the field refill if grabbing has left it down to two children.
        EggRegenrate.eggRegenereate.CheckAndRegenrate();
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        // Hides this object's grandparent, the panel that holds this control.
        transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
    }
    void CloseCoins()
    {
        text.gameObject.SetActive(false);
        EggRegenrate.eggRegenereate.CheckAndRegenrate();
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        objActive.SetActive(false);
    }

    void ShowResetMenu()
    {
        Camera.main.transform.position = new Vector3(-39.52f, 0f, -10f);
        objActive.SetActive(true);
    }

    void CloseReset()
    {
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        objActive.SetActive(false);
    }

    void Collection()
    {
        timerText.GetComponent<Text>().enabled = false;
        objActive.SetActive(false);
        Camera.main.transform.position = new Vector3(18.7f, 0f, -10f);
        text.SetActive(true);
    }
    void closeHelp()
    {
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        objActive.SetActive(false);
    }

	
	
}

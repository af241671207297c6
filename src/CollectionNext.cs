/*
 * Shows one entry of Pages at a time and steps back or forward through indices 0 to 2, wrapping at
 * both ends. GamePlay returns to play by enabling objActive and the timer text, moving the camera
 * to x 0 and hiding panelOff.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionNext : MonoBehaviour {
    public GameObject objActive;
    public GameObject[] Pages;
    public GameObject panelOff;
    private int val;
    public GameObject timerText;

    void Pervious()
    {
        for (int i = 0; i < Pages.Length; i++)
        {
            Pages[i].SetActive(false);

        }
        val = val - 1;
        // Stepping back from 0 gives -1, which wraps to 2; Next wraps 3 to 0 the same way.
        if (val == -1)
        {
            val = 2;
        }
        Pages[val].SetActive(true);
        
    }
    void Next()
    {
      	for (int i = 0; i < Pages.Length; i++)
        {
            Pages[i].SetActive(false);

        }
      
         val = val + 1;
         if (val == 3)
         {
             val = 0;
         }
         Pages[val].SetActive(true);
    }
    void GamePlay()
    {
        objActive.SetActive(true);
        timerText.GetComponent<Text>().enabled = true;
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        panelOff.SetActive(false);
    }
}

/*
 * On enable, waits 1.1 s and then tweens both coins to the same local point, coin2 first. On
 * disable, it puts both back at coin1's starting local position.
 */
using UnityEngine;

public class coinMove : MonoBehaviour
{
    public GameObject coin1;
    public GameObject coin2;

    Vector3 intital;
    void OnEnable()
    {
        intital = coin1.transform.localPosition;
        Invoke("moveCoin", 1.1f);
    }

    void moveCoin()
    {
        iTween.MoveTo(coin2.gameObject, iTween.Hash("x", -14.33f, "y", 6.36f, "time", 1f, "delay", .3f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(coin1.gameObject, iTween.Hash("x", -14.33f, "y", 6.36f, "time", 1f, "delay", .5f, "islocal", true, "easetype", iTween.EaseType.linear));
    }

    void OnDisable()
    {
        // Both coins reset to coin1's start, so coin2 also begins there on the next run.
        coin1.transform.localPosition = intital;
        coin2.transform.localPosition = intital;
    }

	
}

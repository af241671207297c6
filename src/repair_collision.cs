/*
 * Accepts a dragged part when it enters this trigger with the same name as collisionItem. The part
 * is destroyed, objActive is shown, and this slot is hidden. When dragobj has one child left,
 * Check resets the collision count and closes the repair screen half a second later.
 */
using UnityEngine;
using UnityEngine.UI;


public class repair_collision : MonoBehaviour
{   
    public GameObject objActive;
    public GameObject collisionItem;
    public GameObject dragobj;
    public GameObject msgRepair;
    public GameObject repairScreen;

    // Use this for initialization
    void Start ()
    { 
			
    }
    void OnTriggerEnter2D (Collider2D coll)
    {
        if (collisionItem.name == coll.gameObject.name)
        {
            Destroy (coll.gameObject);
            objActive.SetActive(true);
            gameObject.GetComponent<SpriteRenderer> ().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            Check();
        }
    }
    void Check()
    {
        if(dragobj.transform.childCount==1)
        {
            collisionDectator.noOfCollision=0;
            Invoke("BackToGame",0.5f);
        }
        gameObject.SetActive (false);
    }
    void BackToGame()
    {
        // GameObject.Find only returns active objects, so repair-bubble must be active when this
        // runs.
        GameObject.Find("repair-bubble").gameObject.SetActive(false);
        Camera.main.transform.position = new Vector3(0,0,-10);
        Destroy(repairScreen.gameObject);
    }
}

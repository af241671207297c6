/*
 * Fills the play field with randomly chosen coin and egg prefabs at fixed spots under one parent.
 * It exposes itself through a static field, so other scripts can ask it to refill once the field
 * is down to two children.
 */
using UnityEngine;

public class EggRegenrate : MonoBehaviour {
  
    public GameObject[] eggPosition;
    public GameObject[] coinPosition;
    public GameObject[] eggPrefab;
    public GameObject[] coinPrefab;
    public GameObject parentOfObj;
    GameObject obj;
    int val;
    public static EggRegenrate eggRegenereate;
	// Use this for initialization
	void Start () {
        // closeSperateMenu reaches this instance through the field, so Start must have run before
        // it calls.
        eggRegenereate = this;
        GenerationingObjects();
	}
	


    public void CheckAndRegenrate()
    {
      // Refills only at exactly two children; any other count leaves the field alone.
      if(parentOfObj.transform.childCount == 2)
        {
            GenerationingObjects();
        }
    }

    /// <summary>
    /// Clears the field and puts a random coin on each coin spot and a random egg on each egg spot.
    /// </summary>
    public void GenerationingObjects()
    {
        if (parentOfObj.transform.childCount != 0)
        {
            for (int i = 0; i < parentOfObj.transform.childCount; i++)
            {
                // Destroy takes effect at the end of the frame, so childCount does not shrink
                // during this loop and every child is removed.
                Destroy(parentOfObj.transform.GetChild(i).gameObject);
            }
        }
        for (int i = 0; i < coinPosition.Length; i++)
        {
            val = Random.Range(0, coinPrefab.Length);
            obj = Instantiate(coinPrefab[val], coinPosition[i].transform.position, Quaternion.identity, parentOfObj.transform);
            // A name such as "coin2" holds the prefab index plus one; collisionDectator matches
            // items by these names.
            obj.name="coin" + (val+1);
        }

        for (int i = 0; i < eggPosition.Length; i++)
        {
            val = Random.Range(0, eggPrefab.Length);
            obj = Instantiate(eggPrefab[val], eggPosition[i].transform.position, Quaternion.identity, parentOfObj.transform);
            obj.name = "egg" + (val + 1);
        }
    }
}

/*
 * At start, switches on each collection item whose saved PlayerPrefs flag equals 1, reading one
 * key per array index.
 */
using UnityEngine;

public class Collections : MonoBehaviour
{

    public GameObject[] boy;
    public GameObject[] girl;
    public GameObject[] normal;
    void Start()
    {
        for (int i = 0; i < boy.Length; i++)
        {
            // The key is the prefix plus the index, so boy[2] reads "egg12". An unset key reads 0
            // and leaves the item as it is.
            if (PlayerPrefs.GetInt("egg1" + i) == 1)
            {
                boy[i].SetActive(true);
            }
        }
        for (int i = 0; i < girl.Length; i++)
        {
            if (PlayerPrefs.GetInt("egg2" + i) == 1)
            {
                girl[i].SetActive(true);
            }
        }
        for (int i = 0; i < normal.Length; i++)
        {
            if (PlayerPrefs.GetInt("egg3" + i) == 1)
            {
                normal[i].SetActive(true);
            }
        }
    }
    void Update()
    {

    }
}

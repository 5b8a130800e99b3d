/*
 * Each frame copies every gun's active state onto the info object at the same index. Guns and
 * GunsInfo are parallel arrays, and GunsInfo needs at least as many entries.
 */
using UnityEngine;

public class GunSelectionInfo : MonoBehaviour {

    public GameObject[] Guns;
    public GameObject[] GunsInfo;
    public GameObject PriBuyBtn;
    public GameObject PriSelectBtn;
    public GameObject PriSelectedImg;
    public GameObject SecBuyBtn;
    public GameObject SecSelectBtn;
    public GameObject SecSelectedImg;

	void Start () {
	
	}
	
	void Update () {

        for (int i = 0; i < Guns.Length; i++)
        {
            if(Guns[i].activeInHierarchy)
            {
                GunsInfo[i].SetActive(true);
            }
            else
            {
                GunsInfo[i].SetActive(false);
            }
        }
	}
}

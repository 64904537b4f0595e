/*
 * Counts Update calls. After sec × 60 of them it swaps the two object groups. After another sec ×
 * 60 it shows Loading and loads "MenuFishing".
 */
using UnityEngine;

public class timeManager : MonoBehaviour {

	public GameObject[] openGameObject;
	public GameObject[] invisiblegameObject;
	public GameObject Loading;

	int count = 0;
	public int sec = 1;
	bool disableLogo = true;
	
	// Use this for initialization
	void Start () {
		// Guarantees that the first threshold runs the swap before the load.
		disableLogo = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (count >= (sec * 60) && disableLogo) {
			disableLogo = false;
			count = 0;
			for (int i = 0; i < openGameObject.Length; i++) {
				openGameObject [i].active = true;
			}
			for (int i = 0; i < invisiblegameObject.Length; i++) {
				invisiblegameObject [i].active = false;
			}
		} else if (count >= (sec * 60)) {
			count = 0;
			Loading.SetActive (true);
			Application.LoadLevel("MenuFishing");
		} else {
			count ++;
		}
	}
}

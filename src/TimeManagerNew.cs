/*
 * Counts Update calls. After sec × 60 of them it switches one group of objects on and another off.
 * After another sec × 60 it shows Loading and loads "LevelScreen".
 */
using UnityEngine;

public class TimeManagerNew : MonoBehaviour {

	public GameObject[] openGameObject;
	public GameObject[] invisiblegameObject;
	public GameObject Loading;

	int count = 0;
	public int sec = 1;
	bool disableLogo = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The count is in frames, not seconds; with sec = 1 each phase is 60 frames.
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
			Application.LoadLevel("LevelScreen");
		} else {
			count ++;
		}
	}
}

using UnityEngine;

public class LevelControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape, which is also the Android back key, returns to MenuFishing.
		if(Input.GetKeyDown(KeyCode.Escape)){			
			Application.LoadLevel("MenuFishing");
		}
	}
}

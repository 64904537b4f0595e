using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Escape closes the info screen and brings the main canvas back.
/// </summary>
public class GamePlayInfoCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if ( Input.GetKeyDown(KeyCode.Escape)){

			GameUICtrl.instance.canvas.gameObject.SetActive(true);
			GameUICtrl.instance.infoScreen.gameObject.SetActive(false);
			
		}


	
	}
}

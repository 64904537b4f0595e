using UnityEngine;
using UnityEngine.UI;


public class OpenGameScreen : MonoBehaviour {

	public static OpenGameScreen instance;

	public Button ok;

	
	// Use this for initialization
	void Start () {
		instance = this;
		ok.onClick.AddListener (() => {openGameSceneFunc();});
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs SoundCtrl.instance to be set before the click happens.
	/// </summary>
	void openGameSceneFunc()
	{
		SoundCtrl.instance.PlayingSound ("Click");
		Application.LoadLevel ("GamePlayScreen");		
	}
}

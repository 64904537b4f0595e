using UnityEngine;

/// <summary>
/// The menu's UI controller. moreGamesUrl is set in the menu scene; GameUICtrl opens it.
/// </summary>
public class MenuUICtrl : MonoBehaviour {

	public static MenuUICtrl instance;

	public string moreGamesUrl;

	void Start () {
		instance = this;
	}
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LogoCtrl : MonoBehaviour { 
	void Start () 
	{
		instance = this;
		StopCoroutine("waitGameDB"); 
		StartCoroutine("waitGameDB");
	}
	
	/// <summary>
	/// Waits one frame at a time until both GameDB and SoundCtrl instances exist, then starts the
	/// background music unless sound is muted.
	/// </summary>
	IEnumerator waitGameDB()
	{	
		while(GameDB.instance == null || SoundCtrl.instance == null)
		{
			yield return 0;
		}
		

		if(GameDB.instance.getMute() == 0)
		{
			SoundCtrl.instance.PlayBgm();
		}
		else
		{
            SoundCtrl.instance.StopBgm();
		}

        
			
    }


    public static LogoCtrl instance;
}

/*
 * Plays named one-shot clips at the camera when GameDB's mute flag is 0, and pauses or resumes the
 * music and ambient sources.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

		
public class SoundCtrl : MonoBehaviour {

	public static SoundCtrl instance;

	[System.Serializable]
	public class SoundGroup{
		public AudioClip audioClip;
		public string soundName;
	}
	
	public List<SoundGroup> sound_List = new List<SoundGroup>();
	
	public AudioSource bgmSound;
	public AudioSource bird1;
	public AudioSource bird2;
	public AudioSource bubble;

	[HideInInspector]
	public bool grandIntroPlaying;
	
	// Use this for initialization
	public void Start () {
		instance = this;
	}
	
	public void PlayingSound(string _soundName){
		if (GameDB.instance.getMute () == 0) {
			int index = FindSound (_soundName);
			if (index < sound_List.Count) {
				AudioSource.PlayClipAtPoint (sound_List [index].audioClip, Camera.main.transform.position);
			}
		}
	}
	
	/// <summary>
	/// Returns the first match, or Count when no name matches. For a list of 3, an unknown name
	/// gives 3, which fails the bound check in PlayingSound and plays nothing.
	/// </summary>
	int FindSound(string _soundName){
		int i = 0;
		for(;i<sound_List.Count;i++){
			if(sound_List[i].soundName == _soundName){
				return i;
			}
		}
		return i;
	}

	public void StopBgm(){		
		bgmSound.Pause ();
	}

	public void PlayBgm(){
		bgmSound.Play ();
	}

	public void StopEnvSound(){
		bird1.Pause ();
		bird2.Pause ();
		bubble.Pause ();
	}

	public void PlayEnvSound(){
		bird1.Play ();
		bird2.Play ();
		bubble.Play ();
	}
}

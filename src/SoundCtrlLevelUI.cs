/*
 * Plays named one-shot clips at the main camera's position, and pauses or resumes one of two audio
 * sources, choosing grandIntro over bgmSound whenever grandIntroPlaying is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundCtrlLevelUI : MonoBehaviour
{
    public static SoundCtrlLevelUI instance;

    [System.Serializable]
    public class SoundGroup
    {
        public AudioClip audioClip;
        public string soundName;
    }

    public List<SoundGroup> sound_List = new List<SoundGroup>();
	
	public AudioSource bgmSound, grandIntro;
	
	[HideInInspector]
	public bool grandIntroPlaying;

	public string soundEnable;
	
	
	public void Start () 
	{
		instance = this;
	}

    public void PlayingSound(string _soundName)
    {
        int index = FindSound(_soundName);
        if (index < sound_List.Count)
            AudioSource.PlayClipAtPoint(sound_List[index].audioClip, Camera.main.transform.position);
    }

    /// <summary>
    /// Returns the first index whose soundName equals the name, or sound_List.Count when none
    /// matches; PlayingSound treats that count as not found and plays nothing.
    /// </summary>
    int FindSound(string _soundName)
    {
        int count = 0;
        for(; count < sound_List.Count; count++)
        {
            if(sound_List[count].soundName == _soundName)
            {
                return count;
            }
        }
        return count;
    }
	
	
	
	public void Stop () 
	{
		if(grandIntroPlaying == true)
		{
			grandIntro.Pause();
		}
		
		else
		{
			bgmSound.Pause ();
		}
	}
	
	public void Resume () 
	{
		if(grandIntroPlaying == true)
		{
			grandIntro.Play();
		}
		
		else
		{
			bgmSound.Play ();
		}
	}
}

/*
 * Keeps one audio object across scene loads. The first Awake becomes Instance, reads the music and
 * sound switches from PlayerPrefs, treating missing as on, and starts background music; later
 * copies destroy themselves. Effects play on AudioSources added to this object and reused while
 * idle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class FarmAudios : MonoBehaviour {
	public static FarmAudios Instance;
	public List<AudioClip> Clips;
	public AudioSource bg1Sound;
	public static List<AudioSource> ListAudioSources = new List<AudioSource>();
	public static bool OnSound = true;
	public static bool OnMusic = true;
	private static bool _create;
	void Awake(){
		if(!_create){
			_create=true;
			Instance = this;
			DontDestroyOnLoad(gameObject); 
			string sound = PlayerPrefs.GetString("SoundOn");
			string music = PlayerPrefs.GetString("MusicOn");
			if(sound == string.Empty || sound == null){
				OnSound = true;
			}else{
				OnSound = Convert.ToBoolean(sound);
			}
			if(music == string.Empty || music == null){
				OnMusic = true;
			}else{
				OnMusic = Convert.ToBoolean(music);
			}
			PlayBgSound1(OnMusic);
		}else{
			Destroy(gameObject);
		}

	}
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Music plays only when both play and OnMusic are true; any other call stops it.
	/// </summary>
	public void PlayBgSound1(bool play){
		if(play && OnMusic){
			bg1Sound.Play();
			return;
		}
		
		if(bg1Sound != null){
			bg1Sound.Stop();
		}
	}
	public void PlaySoundEffect(int index){
		
		if(OnSound){
			AudioSource audio = GetAudio();
			if(audio == null){
				return;
			}
			audio.clip = Clips[index];
			audio.loop = false;
			audio.Play();
		}
		
	}
	/// <summary>
	/// Returns an idle source, or adds one while the pool holds 5 or fewer. With 6 sources all
	/// playing it returns null and the effect is skipped.
	/// </summary>
	public  AudioSource GetAudio(){
		foreach(AudioSource audio in ListAudioSources){
			if(!audio.isPlaying){
				return audio;
			}
		}
		if(ListAudioSources.Count> 5){
			return null;
		}
		
		AudioSource newaudio = gameObject.AddComponent<AudioSource>();
		ListAudioSources.Add(newaudio);
		newaudio.playOnAwake = false;
		return newaudio;
	}
	/// <summary>
	/// Writes "True" or "False", which Awake reads back with Convert.ToBoolean.
	/// </summary>
	public void SaveInfor(){
		PlayerPrefs.SetString("MusicOn", OnMusic.ToString());
		PlayerPrefs.SetString("SoundOn", OnSound.ToString());
	}
	
}

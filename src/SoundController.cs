/*
 * Plays UI and game sounds through the static instance Static, which is set only in Start. Calls
 * from other scripts before Start runs find it null. Short clips go to a pool of three audio
 * sources, and changePitchEngine sets bgSound's pitch.
 */
using System;
using UnityEngine;


public class SoundController : MonoBehaviour 
	{

		#region Member Dec
		public AudioClip ClickSound;
	public AudioClip zombieCrushSound;
		public static SoundController Static;
		public AudioSource[] audioSources;
		public AudioClip[] Clips;
		public string[] ClipsName;
		public AudioSource bgSound;
		public AudioSource Booster;
		public AudioListener thisListner;
		public AudioClip healthIncreaseSound;
		#endregion
		void  Start ()
		{
			Static = this;
		}
	public void playSoundFromName(string clipName) {
		// A name not found in ClipsName makes IndexOf return -1, and Clips[-1] throws.
		switchAudioSources (Clips [Array.IndexOf (ClipsName, clipName)]);
		}
	public void PlayZombieCrushSound(){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (zombieCrushSound);

	}
	public void PlayHealthIncreaseSound(){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (healthIncreaseSound);

	}
	public void changePitchEngine(float value){
		// Offsets from 1.28: for example, a value of 0.2 gives a pitch of 1.48.
		bgSound.pitch = 1.28f + value;
	}
		
	public void PlayClickSound() 
		{
			switchAudioSources (ClickSound);

		}



		
		public void StopSounds() {
		}
		


		/// <summary>
		/// Uses source 2 first, then 1, and falls back to 0 when both are playing. Needs at least
		/// three entries.
		/// </summary>
		void switchAudioSources(AudioClip clip) {
			if (audioSources [2].isPlaying == true) {
				if (audioSources [1].isPlaying == true) {
					audioSources [0].PlayOneShot (clip);
				} else {
					audioSources [1].PlayOneShot (clip);
				}
			} else {
				audioSources [2].PlayOneShot (clip);
			}
		}
		void StopBG() {
			bgSound.gameObject.SetActive(false);
		}
	
	public void ToggleMute() {
		thisListner.enabled = !thisListner.enabled;
	}
	}

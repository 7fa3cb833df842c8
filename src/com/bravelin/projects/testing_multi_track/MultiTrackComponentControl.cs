using UnityEngine;
//import all the classes in the com.bravelin.projects.multi_track namespace so we can use the MultiTrack and Track classes.
using com.bravelin.projects.multi_track;

namespace com.bravelin.projects.testing_multi_track
{
	/// <summary>
	/// Drives one MultiTrack of up to five synced layers. Other scripts find it on the objects
	/// named "AudioObj" (music) and "sfxObj" (effects), set intensity, then call UpdateIntensity.
	/// </summary>
	public class MultiTrackComponentControl : MonoBehaviour
	{
		public AudioClip track1;//a public field for each track
		public AudioClip track2;
		public AudioClip track3;
		public AudioClip track4;
		public AudioClip track5;
		
		public GameObject emptyAudioGO;//an empty GameObject to hold the AudioSources
		
		public float track1Start =20f;//public field for each track's primary start time
		public float track1End =100f;//public field for each track's primary end time

		public float track2Start =20f;//public field for each track's primary start time
		public float track2End =100f;//public field for each track's primary end time

		public float track3Start =20f;//public field for each track's primary start time
		public float track3End =100f;//public field for each track's primary end time

		public float track4Start =20f;//public field for each track's primary start time
		public float track4End =100f;//public field for each track's primary end time

		public float track5Start =20f;//public field for each track's primary start time
		public float track5End =100f;//public field for each track's primary end time
		
		public float volume =1f;//public field for the volume
		[Range(0, 100)]
		public float intensity =30f;//public field for the intensity as a percentage
		public float fadeTime =3f;

		[Range(0, 5)]
		public float trackCrossFadeDuration;
		
		private MultiTrack _multiTrack;//a reference to the MultiTrack instance we'll create and control

		private uint _tracksPlaying_uint;
		private float _trackDuration_float;

		~MultiTrackComponentControl()
		{
		}

		/// <summary>
		/// Saved volume is read only when this component sits on "sfxObj" or "AudioObj"; any other
		/// object keeps the Inspector volume. An unsaved slider gives 1.
		/// </summary>
		private void Start()//initializations 
		{
			//set the volume as the sliders
			if (gameObject == GameObject.Find ("sfxObj")) {
				volume = PlayerPrefs.GetFloat ("sfxSlider", 1f);
			}
			if (gameObject == GameObject.Find ("AudioObj")) {
				volume = PlayerPrefs.GetFloat ("musicSlider", 1f);
			}

			//create the multi-track on the empty audio GameObject
			_multiTrack = new MultiTrack(emptyAudioGO);
			
			//add each track in using the fromAudioAsset() factory method.  This takes a string and two floats.
			//The string must be the "path" to the Audio Asset relative to the Assets/Resources folder
			
			if(track1!= null)
				if (track1End != 0) 
		        {
				// Only tracks with an assigned clip and a non-zero end time are added. Each clip
				// is loaded by path, so a clip of the same name must exist under
				// Resources/Audio/Music.
				_multiTrack.addTrack(Track.fromAudioAsset("Audio/Music/" + track1.name ,track1Start ,track1End ));
				}
			
			if(track2!= null)
				if (track2End != 0) {
				_multiTrack.addTrack(Track.fromAudioAsset("Audio/Music/" + track2.name ,track2Start, track2End));
				}

			if(track3!= null)
				if (track3End != 0) {
				_multiTrack.addTrack(Track.fromAudioAsset("Audio/Music/" + track3.name ,track3Start, track3End));
				}

			if(track4!= null)
				if (track4End != 0) {
				_multiTrack.addTrack(Track.fromAudioAsset("Audio/Music/" + track4.name ,track4Start ,track4End));
				}

			if(track5!= null)
				if (track5End != 0) {
				_multiTrack.addTrack(Track.fromAudioAsset("Audio/Music/" + track5.name ,track5Start ,track5End));
				}

			
			// With no default given, an unsaved "audio" setting reads as 0, so the music stays
			// stopped.
			int audiostatus = PlayerPrefs.GetInt("audio");

		    if (audiostatus == 1) 
			{
				_multiTrack.isPlaying = false;//internal way to get around some early Unity timing issues
				_multiTrack.stop();//stop the Multi-track at its current cursor position
				// Both branches stop the multi-track first; playback starts a second later in
				// playOnStart.
				Invoke("playOnStart",1f);
			}
			else {
				_multiTrack.isPlaying = false;//internal way to get around some early Unity timing issues
				_multiTrack.stop();//stop the Multi-track at its current cursor position
			}

			_multiTrack.intensity = intensity;

			// One second in, tracks that are not playing are set to 0 and playing ones to volume.
			Invoke("volumeInitialize",1f);
		}

		/// <summary>
		/// After pushing intensity and crossfade, every playing track's source is moved to the
		/// first playing track's time so the layers stay in sync. A track whose clip is shorter
		/// than that time keeps its own position.
		/// </summary>
		public void UpdateIntensity()//this public method MUST be called by other scripts that will drive the Multi-track
		{
			bool firstTime = true;
			float t_float = 0;
			_multiTrack.trackCrossFadeDuration = trackCrossFadeDuration;
			_multiTrack.intensity = intensity;
	
			foreach(Track t in _multiTrack.tracks)//iterate through each track
			{
				if(t.isPlaying)//check to see if that track is playing
				{
					AudioSource newS = t._parentMultiTrack._getBestAudioSourceForTrack(t);//get the best available AudioSource for the track
					if(firstTime)//check to see if it is the very first track that's playing
					{
						firstTime = false;//let the loop know that we've already run once
						t_float = newS.time;//store a temporary reference to the actual play back time of the source
					}
					else//all other tracks {except the first one}
					{
						//if this track's information indicates it is longer than the first track that played...
						if(t.audioClip.length >= t_float)
						{
							newS.time = t_float;//... correct the time of the source to match with the first track that played
						}
					}
				}
			}

			// Six seconds is longer than any crossfade set here (Inspector range 0–5, toggles 5),
			// so volumes are applied after the layers settle.
			Invoke("volumeInitialize",6f);
		}

		/// <summary>
		/// Uses a fixed 5 s crossfade, not the Inspector value.
		/// </summary>
		public void toggleMusicOn()
		{
			_multiTrack.isPlaying =true;
			_multiTrack.play ();
			_multiTrack.trackCrossFadeDuration = 5f;
		}

		public void toggleMusicOff()
		{
			_multiTrack.isPlaying =false;
			_multiTrack.stop ();
			_multiTrack.trackCrossFadeDuration = 0f;
		}

		public void togglefadeOff()
		{
			_multiTrack.trackCrossFadeDuration = 0f;
		}

		public void togglefadeOn()
		{
			_multiTrack.trackCrossFadeDuration = 5f;
		}

		/// <summary>
		/// Sources are muted and the crossfade is zeroed while playback starts. playOnStart2
		/// unmutes them 0.2 s later and restores the Inspector crossfade. With volume 0 nothing
		/// starts, but the unmute still runs.
		/// </summary>
		private void playOnStart () {
			_multiTrack.trackCrossFadeDuration = 0f;
			foreach(Track t in _multiTrack.tracks)//iterate through each track
			{
				AudioSource newS = t._parentMultiTrack._getBestAudioSourceForTrack(t);//get the best available AudioSource for the track
				newS.mute = true;
			}
			if (volume > 0)
			{
				_multiTrack.isPlaying =true;
				_multiTrack.play ();
			}
			Invoke("playOnStart2",0.2f);
		}

		private void playOnStart2 () {
			Invoke("volumeInitialize",0.2f);
			foreach(Track t in _multiTrack.tracks)//iterate through each track
			{
				AudioSource newS = t._parentMultiTrack._getBestAudioSourceForTrack(t);//get the best available AudioSource for the track
				newS.mute = false;
			}
			_multiTrack.trackCrossFadeDuration = trackCrossFadeDuration;

		}

		/// <summary>
		/// Tracks that are not playing are forced to 0, so layers outside the current intensity
		/// stay silent.
		/// </summary>
		private void volumeInitialize() 
		{
			foreach(Track t in _multiTrack.tracks)//iterate through each track
			{
				if(t.isPlaying)//check to see if that track is playing
				{
					AudioSource newS = t._parentMultiTrack._getBestAudioSourceForTrack(t);//get the best available AudioSource for the track
					
					newS.volume = volume;

				}
				else
				{
					AudioSource newS = t._parentMultiTrack._getBestAudioSourceForTrack(t);//get the best available AudioSource for the track
					newS.volume = 0;
				}
			}
		}

		private void volumeUP () {
			foreach(Track t in _multiTrack.tracks)//iterate through each track
			{
				if(t.isPlaying)//check to see if that track is playing
				{
					AudioSource newS = t._parentMultiTrack._getBestAudioSourceForTrack(t);//get the best available AudioSource for the track
					newS.volume = volume;
				}
			}
			AudioSource[] AS = emptyAudioGO.GetComponents<AudioSource>();
			foreach (AudioSource AS1 in AS) {
			}
		}

		/// <summary>
		/// Unlike volumeInitialize, this leaves the volume of tracks that are not playing
		/// untouched.
		/// </summary>
		public void volumeSetting () 
		{
			foreach(Track t in _multiTrack.tracks)//iterate through each track
			{
				if(t.isPlaying)//check to see if that track is playing
				{
					AudioSource newS = t._parentMultiTrack._getBestAudioSourceForTrack(t);//get the best available AudioSource for the track
					
					newS.volume = volume;

				}
			}
		}

		/// <summary>
		/// Only playing tracks are faded.
		/// </summary>
		public void fadeoutVolume () 
		{
			foreach(Track t in _multiTrack.tracks)//iterate through each track
			{
				if(t.isPlaying)//check to see if that track is playing
				{
					t.doFadeAudioSourceFromPlayToStop();

				}
			}
		}

	}
}

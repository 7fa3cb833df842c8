// Stand-in for com.bravelin.projects.multi_track.Track (one layer of a MultiTrack, heard while the intensity lies in its start..end range).
using UnityEngine;

namespace com.bravelin.projects.multi_track
{
    public class Track
    {
        public AudioClip audioClip;
        public MultiTrack _parentMultiTrack;
        public bool isPlaying { get; internal set; }
        internal float startIntensity, endIntensity;
        internal AudioSource source;
        internal bool fading, stopAfterFade;
        internal float fadeFrom, fadeTo, fadeElapsed, fadeDuration;

        internal Track() { }

        public static Track fromAudioAsset(string path, float startIntensity, float endIntensity)
        {
            return new Track { audioClip = Resources.Load<AudioClip>(path), startIntensity = startIntensity, endIntensity = endIntensity };
        }

        internal bool InRange(float intensity) { return intensity >= startIntensity && intensity <= endIntensity; }

        public void doFadeAudioSourceFromPlayToStop()
        {
            isPlaying = false;
            if (_parentMultiTrack != null) _parentMultiTrack.Fade(this, 0f, true);
        }
    }
}

// Stand-in for com.bravelin.projects.multi_track.MultiTrack (working: plays its Tracks in sync on AudioSources and cross-fades them by intensity).
using System.Collections.Generic;
using UnityEngine;

namespace com.bravelin.projects.multi_track
{
    public class MultiTrack
    {
        public List<Track> tracks = new List<Track>();
        public bool isPlaying;
        public float trackCrossFadeDuration;
        readonly GameObject holder;
        float currentIntensity;
        float cursor;

        public MultiTrack(GameObject audioSourceHolder)
        {
            holder = audioSourceHolder;
            holder.AddComponent<MultiTrackDriver>().multiTrack = this;
        }

        public float intensity
        {
            get { return currentIntensity; }
            set
            {
                currentIntensity = value;
                if (!isPlaying) return;
                foreach (Track t in tracks)
                {
                    bool heard = t.InRange(currentIntensity);
                    if (heard == t.isPlaying) continue;
                    t.isPlaying = heard;
                    if (heard) StartSource(t, SyncTime());
                    Fade(t, heard ? 1f : 0f, false);
                }
            }
        }

        public void addTrack(Track track)
        {
            track._parentMultiTrack = this;
            tracks.Add(track);
            if (isPlaying && track.InRange(currentIntensity))
            {
                StartSource(track, SyncTime());
                track.isPlaying = true;
                Fade(track, 1f, false);
            }
        }

        public void play()
        {
            isPlaying = true;
            foreach (Track t in tracks)
            {
                AudioSource s = StartSource(t, cursor);
                t.fading = false;
                t.isPlaying = t.InRange(currentIntensity);
                s.volume = 0f;
                if (t.isPlaying) Fade(t, 1f, false);
            }
        }

        public void stop()
        {
            float? at = SyncTime();
            if (at.HasValue) cursor = at.Value;
            isPlaying = false;
            foreach (Track t in tracks)
            {
                t.isPlaying = false;
                t.fading = false;
                if (t.source != null) t.source.Stop();
            }
        }

        public AudioSource _getBestAudioSourceForTrack(Track track)
        {
            if (track.source == null)
            {
                track.source = holder.AddComponent<AudioSource>();
                track.source.clip = track.audioClip;
                track.source.loop = true;
                track.source.playOnAwake = false;
            }
            return track.source;
        }

        float? SyncTime()
        {
            foreach (Track t in tracks)
                if (t.source != null && t.source.isPlaying) return t.source.time;
            return null;
        }

        AudioSource StartSource(Track t, float? time)
        {
            AudioSource s = _getBestAudioSourceForTrack(t);
            if (s.isPlaying) return s;
            if (time.HasValue && t.audioClip != null && time.Value < t.audioClip.length) s.time = time.Value;
            s.Play();
            return s;
        }

        internal void Fade(Track t, float to, bool stopAfter)
        {
            AudioSource s = _getBestAudioSourceForTrack(t);
            t.fadeFrom = s.volume;
            t.fadeTo = to;
            t.fadeElapsed = 0f;
            t.fadeDuration = trackCrossFadeDuration;
            t.stopAfterFade = stopAfter;
            t.fading = true;
            Step(t, 0f);
        }

        internal void Update(float dt)
        {
            foreach (Track t in tracks) if (t.fading) Step(t, dt);
        }

        void Step(Track t, float dt)
        {
            AudioSource s = _getBestAudioSourceForTrack(t);
            t.fadeElapsed += dt;
            if (t.fadeDuration <= 0f || t.fadeElapsed >= t.fadeDuration)
            {
                s.volume = t.fadeTo;
                t.fading = false;
                if (t.stopAfterFade) s.Stop();
            }
            else s.volume = Mathf.Lerp(t.fadeFrom, t.fadeTo, t.fadeElapsed / t.fadeDuration);
        }
    }

    // Advances a MultiTrack's cross-fades each frame; added to the GameObject that holds its AudioSources.
    internal class MultiTrackDriver : MonoBehaviour
    {
        internal MultiTrack multiTrack;
        void Update() { if (multiTrack != null) multiTrack.Update(Time.deltaTime); }
    }
}

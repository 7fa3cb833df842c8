/*
 * Covers the music and sound helpers. These are layered music whose audible layer follows an
 * intensity value, zones that set intensity, timed subtitles, sounds started by a trigger or after
 * a delay, and fades that stop a sound and restore its volume. Music builds a
 * MultiTrackComponentControl with a two-second cross-fade and up to two clips, the first spanning
 * intensity 0–50 and the second 60–100. Layer finds the AudioSource on AudioObj playing a named
 * clip. PlayerPrefs keys (audio, musicSlider, language, levelMusic) are set before the objects
 * that read them are built.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using com.bravelin.projects.testing_multi_track;
using Xunit;

public class J22MusicTests : GameTest
{
    /// <summary>
    /// Each clip is 800 samples at 8000 Hz, a tenth of a second; emptyAudioGO is the object itself,
    /// which is where Layer finds the sources.
    /// </summary>
    static MultiTrackComponentControl Music(string name, params string[] clips)
    {
        var go = Make(name);
        return Place<MultiTrackComponentControl>(go, m =>
        {
            m.emptyAudioGO = go; m.trackCrossFadeDuration = 2;
            if (clips.Length > 0) { m.track1 = AudioClip.Create(clips[0], 800, 1, 8000, false); m.track1Start = 0; m.track1End = 50; }
            if (clips.Length > 1) { m.track2 = AudioClip.Create(clips[1], 800, 1, 8000, false); m.track2Start = 60; m.track2End = 100; }
        });
    }
    /// <summary>
    /// Single throws unless exactly one source on AudioObj holds that clip.
    /// </summary>
    static AudioSource Layer(string clip) { return GameObject.Find("AudioObj").GetComponents<AudioSource>().Single(s => s.clip.name == clip); }

    [Fact]
    public void ZoneRaisesIntensityAndTheHeardLayerChanges()
    {
        // With audio on and the slider at 0.5, the layer for the current intensity plays at 0.5
        // and the other sits at 0.
        PlayerPrefs.SetInt("audio", 1);
        PlayerPrefs.SetFloat("musicSlider", 0.5f);
        var music = Music("AudioObj", "calm", "tense");
        var sfx = Music("sfxObj");
        // The zone aims music at 70, inside the tense layer's 60–100 range, and the sfx control at
        // 10.
        var zone = Place<audioIntensity>(Make("zone"), z => { z.intensityAudio = 70; z.intensitySFX = 10; });
        var dad = Make("DadWalk3", typeof(BoxCollider));
        Host.Run(1.5f);
        Assert.True(Layer("calm").isPlaying);
        Assert.Equal(0.5f, Layer("calm").volume);
        Assert.Equal(0f, Layer("tense").volume);

        zone.SendMessage("OnTriggerEnter", dad.GetComponent<Collider>());
        Host.Run(1.1f);
        Assert.Equal(70f, music.intensity);
        Assert.Equal(10f, sfx.intensity);
        // 1.1 s after entry the cross-fade is under way, so calm is neither silent nor full.
        Assert.InRange(Layer("calm").volume, 0.01f, 0.99f);
        // Six seconds on, calm is at 0 and tense plays at the slider's 0.5.
        Host.Run(6f);
        Assert.Equal(0f, Layer("calm").volume);
        Assert.Equal(0.5f, Layer("tense").volume);
        Assert.True(Layer("tense").isPlaying);
    }

    [Fact]
    public void SubtitlesFollowTheTimestampsAndMutedOrLowerEntriesChangeNothing()
    {
        PlayerPrefs.SetString("language", "de");
        var text = Make("VOtext", typeof(Text)).GetComponent<Text>();
        var bg = Make("voBG", typeof(Image)).GetComponent<CanvasRenderer>();
        var vo = Make("vo", typeof(Outline));
        // Level 1 lines at 0 and 2.5 s, with the last stamp at 4; start-up disables the object's
        // Outline.
        Place<VOScript>(vo, v => { v.timestamp = new[] { 0f, 2.5f }; v.creditlvl = 1; v.finalTimeStamp = 4; });
        Host.Step(2);
        Assert.False(vo.GetComponent<Outline>().enabled);
        Assert.Equal(LocalizationText.GetText("lvl1line0"), text.text);
        Host.Run(1.1f);
        Assert.Equal(1f, bg.GetAlpha());
        Host.Run(1.4f);
        Assert.Equal(LocalizationText.GetText("lvl1line1"), text.text);
        // After the final stamp the text is cleared, and 1.1 s later the background has faded to
        // 0.
        Host.Run(4.1f);
        Assert.Equal("", text.text);
        Host.Run(1.1f);
        Assert.Equal(0f, bg.GetAlpha());

        var dad = Make("DadWalk3", typeof(BoxCollider)).GetComponent<Collider>();
        var sound = Make("sound", typeof(AudioSource)).GetComponent<AudioSource>();
        sound.playOnAwake = false; sound.clip = AudioClip.Create("s", 80000, 1, 8000, false);
        Place<playOnTrigger>(sound.gameObject);
        // With audio 0 the trigger leaves the sound stopped; with audio 1 the same entry starts
        // it.
        PlayerPrefs.SetInt("audio", 0);
        sound.SendMessage("OnTriggerEnter", dad);
        Assert.False(sound.isPlaying);
        PlayerPrefs.SetInt("audio", 1);
        sound.SendMessage("OnTriggerEnter", dad);
        Assert.True(sound.isPlaying);
        // fadeAudio takes the volume to 0 within 0.6 s while still playing; by 1.1 s it stops the
        // sound, sets volume back to 1 and disables itself.
        var fade = sound.gameObject.AddComponent<fadeAudio>();
        Host.Run(.6f);
        Assert.Equal((true, 0f), (sound.isPlaying, sound.volume));
        Host.Run(.5f);
        Assert.Equal((false, 1f, false), (sound.isPlaying, sound.volume, fade.enabled));

        var music = Music("AudioObj"); Music("sfxObj");
        // Music already stands at 80, above the zone's 70; with ReduceIntensity false the music
        // stays at 80 while the sfx control is still set to 10.
        music.intensity = 80;
        var zone = Place<audioIntensity>(Make("zone"), z => { z.intensityAudio = 70; z.intensitySFX = 10; z.ReduceIntensity = false; });
        Host.Step(1);
        zone.SendMessage("OnTriggerEnter", dad);
        Host.Run(0.5f);
        Assert.Equal(80f, music.intensity);
        Assert.Equal(10f, GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().intensity);
    }

    /// <summary>
    /// The clip runs 10 s (80000 samples at 8000 Hz), and playOnAwake is off so nothing starts
    /// until the code under test plays it.
    /// </summary>
    static AudioSource Source(string name, float volume = 1)
    {
        var s = Make(name, typeof(AudioSource)).GetComponent<AudioSource>();
        s.playOnAwake = false; s.volume = volume; s.clip = AudioClip.Create(name, 80000, 1, 8000, false);
        return s;
    }

    [Fact]
    public void SoundsStartLateOrByTheSavedLevelMusicAndSubtitlesFollowTheirDelay()
    {
        // Slider 0.4 and levelMusic 1 give the level music volume 0.4 and pitch 0.7.
        PlayerPrefs.SetFloat("musicSlider", .4f);
        PlayerPrefs.SetInt("levelMusic", 1);
        var late = Source("late");
        Place<delayAudio>(Make("d"), d => { d.delayAduio = late; d.delayTime = 2; });
        var level = Source("level");
        Place<playLevelSceneMusic>(Make("m"), m => { m.delayAduio = level; m.delayTime = 2; });
        var text = Make("VOtext", typeof(Text)).GetComponent<Text>();
        var vo = Source("vo");
        Place<playOnTrigger1>(vo.gameObject, p => { p.delay = 2; p.music = true; p.delayTime = 2; p.timestamp = new[] { 0f, 2f }; p.creditlvl = 1; });
        var dad = Make("DadWalk3", typeof(BoxCollider)).GetComponent<Collider>();
        Host.Step(1);
        vo.SendMessage("OnTriggerEnter", dad);
        Host.Run(1.9f);
        Assert.Equal((false, false, 0f, ""), (late.isPlaying, level.isPlaying, vo.time, text.text));
        Assert.Equal((.4f, .7f, .4f), (level.volume, level.pitch, vo.volume));
        Host.Run(.2f);
        Assert.True(late.isPlaying && level.isPlaying && vo.time > 0);
        Assert.Equal(LocalizationText.GetText("lvl1line0"), text.text);
        vo.SendMessage("OnTriggerEnter", dad);
        Host.Run(2f);
        Assert.Equal(LocalizationText.GetText("lvl1line1"), text.text);
        Assert.InRange(vo.time, 2f, 2.2f);
        Host.Run(4f);
        Assert.Equal("", text.text);

        // With no saved settings the level music starts within 1.1 s at volume 1 and pitch 1.3.
        PlayerPrefs.DeleteAll();
        level = Source("level");
        Place<playLevelSceneMusic>(Make("m"), m => m.delayAduio = level);
        Host.Run(1.1f);
        Assert.Equal((true, 1f, 1.3f), (level.isPlaying, level.volume, level.pitch));
    }

    [Fact]
    public void FadeOutDropsTheVolumeFrameByFrameThenStopsAndRestoresIt()
    {
        var sound = Source("sound", .8f);
        // iniVolume is the 0.8 the fade restores after it stops the sound.
        var fade = Place<fadeAudio1>(sound.gameObject, f => { f.iniVolume = .8f; f.enabled = false; });
        sound.Play();
        fade.enabled = true; // the first enable runs Start, which holds the fade: the sound is only cut at 1 s
        Host.Run(.9f);
        // At 0.9 s the first enable still holds full volume; by 1.1 s the sound is stopped, 0.8
        // kept and the fade disabled.
        Assert.Equal((true, .8f), (sound.isPlaying, sound.volume));
        Host.Run(.2f);
        Assert.Equal((false, .8f, false), (sound.isPlaying, sound.volume, fade.enabled));

        // A second enable fades for real: about 0.2 at 0.5 s, 0 by 0.7 s while still playing, then
        // stopped with 0.8 restored by 1.1 s.
        sound.Play();
        fade.enabled = true;
        Host.Run(.5f);
        Assert.Equal(.2f, sound.volume, 1);
        Host.Run(.2f);
        Assert.Equal((true, 0f), (sound.isPlaying, sound.volume));
        Host.Run(.4f);
        Assert.Equal((false, .8f, false), (sound.isPlaying, sound.volume, fade.enabled));
    }
}

/*
 * Plays background music and sound effects from the AudioSource components on this object. Start
 * publishes the shared Instance, indexes the clips by lower-cased name and applies the saved
 * settings. Source 0 carries music, sources 1 and 2 carry one-shot effects, and source 3 carries a
 * looping effect, so the object needs at least four AudioSources.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioController : MonoBehaviour
{
    private static AudioController _current;
    public static AudioController Instance => _current;
    private AudioSource[] audioSources;
    public AudioClip[] audioClips;
    /// <summary>
    /// Keys are lower-cased clip names, so two clips whose names differ only in case make Add throw
    /// in Start.
    /// </summary>
    private Dictionary<string, AudioClip> dicClip = new Dictionary<string, AudioClip>();
    private bool isPlayEffect = true;
    private float soundVol = 1f;
    // Start is called before the first frame update
    void Start()
    {
        _current = this;
        audioSources = GetComponents<AudioSource>();
        foreach (AudioClip clip in audioClips)
        {
            dicClip.Add(clip.name.ToLower(), clip);
        }
        UpdateSetting();
    }
    public void UpdateSetting()
    {
        // Missing PlayerPrefs keys default to music and effects on at volume 1; MUSIC set to 0
        // mutes the music.
        audioSources[0].mute = PlayerPrefs.GetInt("MUSIC", 1) == 0;
        audioSources[0].volume = PlayerPrefs.GetFloat("MUSIC_VOL", 1f);
        isPlayEffect = PlayerPrefs.GetInt("SOUND", 1) == 1;
        soundVol = PlayerPrefs.GetFloat("SOUND_VOL", 1f);
        for (int i = 1; i < audioSources.Length; i++)
        {
            audioSources[i].volume = soundVol;
        }
    }
    public void PauseMusic()
    {
        audioSources[0].Pause();
    }
    public void UnPauseMusic()
    {
        audioSources[0].UnPause();
    }
    public void StopMusic()
    {
        audioSources[0].Stop();
    }
    public void StopLongEffect()
    {
        audioSources[3].Stop();
    }
    public void PlayLongEffect(string name)
    {
        if (!isPlayEffect) return;
        if (!dicClip.ContainsKey(name.ToLower()))
        {
            return;
        }
        audioSources[3].clip = dicClip[name.ToLower()];
        audioSources[3].loop = true;
        audioSources[3].volume = soundVol;
        audioSources[3].Play();
    }
    public void Play(string name)
    {
        if (!isPlayEffect) return;
        if (!dicClip.ContainsKey(name.ToLower()))
        {
            return;
        }
        // When source 1 is busy the effect goes to source 2 and replaces whatever it was playing,
        // so at most two one-shot effects overlap.
        if (audioSources[1].isPlaying)
        {
            audioSources[2].clip = dicClip[name.ToLower()];
            audioSources[2].volume = soundVol;
            audioSources[2].Play();
        }
        else
        {

            audioSources[1].clip = dicClip[name.ToLower()];
            audioSources[1].volume = soundVol;
            audioSources[1].Play();
        }
    }
}

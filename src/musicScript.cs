/*
 * Keeps one audio source alive across scene loads and stores the music and sound-effect volume
 * settings that the menu scripts read and apply.
 */
using UnityEngine;

public class musicScript : MonoBehaviour
{ 
    public float musicVolume = 1;
    public float sfxVolume = 1;
    private AudioSource audioSource;
    
    private void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		audioSource = GetComponent<AudioSource>();
    }

    public void PlayMusic()
    {
        // Skipping Play while the track is already playing keeps it from restarting.
        if (audioSource.isPlaying) return;
        audioSource.Play();
    }

    public float getMusicVolume()
    {
        return musicVolume;
    }

    public float getSFXVolume()
    {
        return sfxVolume;
    }

    public void setMusicVolume(float vol)
    {
        musicVolume = vol;
    }

    public void setSFXVolume(float vol)
    {
        sfxVolume = vol;
    }

    public void StopMusic()
    {
        audioSource.Stop();
    }
}

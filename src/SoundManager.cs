/*
 * Keeps music and sound-effect switches backed by the PlayerPrefs keys "MusicSettings" and
 * "SoundSettings", where 1 means on. Start publishes the static instance and enables each
 * AudioSource from its saved value. The switch methods flip a source and write its new state back,
 * while the play methods do nothing when their source is disabled. Switching sounds also updates
 * the player's engine sound in every scene except build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Assigned only in Start, so whichever SoundManager starts last becomes the instance.
    /// </summary>
    public static SoundManager instance;

    public AudioSource soundEnabler;
    /// <summary>
    /// The AudioSource on this same GameObject, which plays the music.
    /// </summary>
    private AudioSource musicEnabler;
    private AudioSource player;

    #endregion Fields

    #region Methods

    private void Start()
    {
        instance = this;
        musicEnabler = GetComponent<AudioSource>();

        // An unset key reads as 0, so each channel starts off until its switch stores 1.
        if (PlayerPrefs.GetInt("MusicSettings") == 1)
        {
            musicEnabler.enabled = true;
        }
        else
        {
            musicEnabler.enabled = false;
        }

        if (PlayerPrefs.GetInt("SoundSettings") == 1)
        {
            soundEnabler.enabled = true;
        }
        else
        {
            soundEnabler.enabled = false;
        }
    }

    public bool GetMusicEnabled()
    {
        if (PlayerPrefs.GetInt("MusicSettings") == 1)
        {
            return true;
        }
        else return false;
    }

    public bool GetSoundsEnabled()
    {
        if (PlayerPrefs.GetInt("SoundSettings") == 1)
        {
            return true;
        }
        else return false;
    }

    public void SoundsSwitch()
    {
        soundEnabler.enabled = !soundEnabler.enabled;
        // The scene at build index 1 skips the engine-sound update; every other scene calls
        // Player.instance here.
        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            Player.instance.EnableEngineSound(soundEnabler.enabled);
        }
        if (soundEnabler.enabled)
        {
            PlayerPrefs.SetInt("SoundSettings", 1);
        }
        else
        {
            PlayerPrefs.SetInt("SoundSettings", 0);
        }
    }

    public void MusicSwitch()
    {
        musicEnabler.enabled = !musicEnabler.enabled;
        if (musicEnabler.enabled)
        {
            PlayerPrefs.SetInt("MusicSettings", 1);
        }
        else
        {
            PlayerPrefs.SetInt("MusicSettings", 0);
        }
    }

    public void PlaySound(AudioClip newClip)
    {
        if (soundEnabler.enabled)
        {
            soundEnabler.PlayOneShot(newClip);
        }
    }

    public void PlayMusic(AudioClip newClip)
    {
        if (musicEnabler.enabled)
        {
            // Replaces the clip only when it differs from the one already assigned.
            if (newClip != musicEnabler.clip)
            {
                musicEnabler.clip = newClip;
            }
            musicEnabler.Play();
        }
    }

    public void PauseMusic()
    {
        // Pauses whether or not music is enabled.
        musicEnabler.Pause();
    }

    #endregion Methods
}

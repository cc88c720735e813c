/*
 * Plays background music, looping environment sounds and one-shot effects through three audio
 * sources, choosing each clip by an enum value or a GameManager sound state. The first instance to
 * wake survives scene loads, builds lookup tables from the clips set in the Inspector and starts
 * the music, while later copies destroy themselves. Effects and music can be muted separately.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Singleton class that controls every sound in the game
/// </summary>
public class SoundManagerNew : SingletonForScripts<SoundManagerNew>
{
    /// <summary>
    /// Each table maps every named value of its enum to a clip, and NONE is always mapped to null,
    /// so playing NONE silences a looping source.
    /// </summary>
    Dictionary<BGM, AudioClip> bgmSounds;
    Dictionary<PlayerSound, AudioClip> playerSounds;
    Dictionary<NPCSound, AudioClip> npcSounds;
    Dictionary<EnvironmentSound, AudioClip> envSounds;
    Dictionary<FollySound, AudioClip> follySounds;
    Dictionary<GameSound, AudioClip> gameSounds;
    

    /// <summary>
    /// Effects play as overlapping one-shots on this source, while music and environment sounds
    /// each own a source, so swapping their clip leaves the other sources alone.
    /// </summary>
    [SerializeField]
    AudioSource sfxAudioSource;

    [SerializeField]
    AudioSource bgmAudioSource;

    [SerializeField]
    AudioSource envAudioSource;

    [SerializeField]
    AudioClip mainMenuMusic;

    [SerializeField]
    AudioClip gameplayMusic;


    [SerializeField]
    AudioClip NightMode;

    [SerializeField]
    AudioClip RainMode;

    [SerializeField]
    AudioClip playerRun;

    [SerializeField]
    AudioClip playerJump;

    [SerializeField]
    AudioClip playerAttack;

    [SerializeField]
    AudioClip playerDeath;

    [SerializeField]
    AudioClip playerHit;

    [SerializeField]
    AudioClip playerEat;

    [SerializeField]
    AudioClip levelSuccess;

    [SerializeField]
    AudioClip levelFail;

    [SerializeField]
    AudioClip buttonClick;

    [SerializeField]
    AudioClip collectible;

    [SerializeField]
    AudioClip upgrade;

    [SerializeField]
    AudioClip babyCrying;

    [SerializeField]
    AudioClip busEngine;

    /// <summary>
    /// Chooses the music Awake starts: the main menu track when true, the gameplay track when
    /// false.
    /// </summary>
    public bool isDualAudio;
    /// <summary>
    /// Set by the first manager to wake, and Unity's null check on it lets later copies see that
    /// one is already alive.
    /// </summary>
    static SoundManagerNew persistentInstance;
    /// <summary>
    /// These enum values are dictionary keys, so a new value needs a matching Add in
    /// AssignSoundReferences, or looking it up throws KeyNotFoundException.
    /// </summary>
    public enum BGM
    {
        NONE,
        MAIN_MENU,
        GAME_PLAY,
       
    }

    public enum PlayerSound
    {
        NONE,
        PLAYER_RUN,
        PLAYER_JUMP,
        PLAYER_ATTACK,
        PLAYER_DEATH,
        PLAYER_HIT,
        PLAYER_EAT
       
    }

    public enum NPCSound
    {
        NONE,
       
    }
    public enum EnvironmentSound
    {
       NONE,
       NIGHT_MODE,
       RAIN_MODE
    }

    public enum FollySound
    {
        NONE,
       
    }

    public enum GameSound
    {
        NONE,
        LEVEL_SUCCESS, 
        LEVEL_FAIL,
        BUTTON_CLICK,
        COLLECTIBLE,
        UPGRADE,
       
    }

    void Awake()
    {
        // The manager kept across scene loads stays the only one; a scene loaded again drops its own.
        if (persistentInstance)
        {
            Destroy(gameObject);
            return;
        }
        persistentInstance = this;
        DontDestroyOnLoad(gameObject);
      
        // The tables must exist before PlayBGMSound looks up a clip, or the lookup fails on a null
        // dictionary.
        AssignSoundReferences();

        if(isDualAudio)
        {
            PlayBGMSound(BGM.MAIN_MENU);
        }
        else
        {
            PlayBGMSound(BGM.GAME_PLAY);
        }
    }

    /// <summary>
    /// Each table is created fresh, so a second call replaces the tables instead of failing on
    /// duplicate keys. A clip left empty in the Inspector is stored as null, and for music and
    /// environment it stops the source just as NONE does.
    /// </summary>
    void AssignSoundReferences()
    {

        bgmSounds = new Dictionary<BGM, AudioClip>();
        bgmSounds.Add(BGM.NONE, null);
        bgmSounds.Add(BGM.MAIN_MENU, mainMenuMusic);
        bgmSounds.Add(BGM.GAME_PLAY, gameplayMusic);
       
        playerSounds = new Dictionary<PlayerSound, AudioClip>();
        playerSounds.Add(PlayerSound.NONE, null);
        playerSounds.Add(PlayerSound.PLAYER_RUN, playerRun);
        playerSounds.Add(PlayerSound.PLAYER_JUMP, playerJump);
        playerSounds.Add(PlayerSound.PLAYER_ATTACK, playerAttack);
        playerSounds.Add(PlayerSound.PLAYER_DEATH, playerDeath);
        playerSounds.Add(PlayerSound.PLAYER_HIT, playerHit);
        playerSounds.Add(PlayerSound.PLAYER_EAT, playerEat);
       

        npcSounds = new Dictionary<NPCSound, AudioClip>();
        npcSounds.Add(NPCSound.NONE, null);
       

        envSounds = new Dictionary<EnvironmentSound, AudioClip>();
        envSounds.Add(EnvironmentSound.NONE, null);
        envSounds.Add(EnvironmentSound.NIGHT_MODE, NightMode);
        envSounds.Add(EnvironmentSound.RAIN_MODE, RainMode);

        follySounds = new Dictionary<FollySound, AudioClip>();
        follySounds.Add(FollySound.NONE, null);
       

        gameSounds = new Dictionary<GameSound, AudioClip>();
        gameSounds.Add(GameSound.NONE, null);
        gameSounds.Add(GameSound.LEVEL_SUCCESS, levelSuccess);
        gameSounds.Add(GameSound.LEVEL_FAIL, levelFail);
        gameSounds.Add(GameSound.BUTTON_CLICK, buttonClick);
        gameSounds.Add(GameSound.COLLECTIBLE, collectible);
        gameSounds.Add(GameSound.UPGRADE, upgrade);
        
    }

    /// <summary>
    /// Only the menu and gameplay states switch the music, and any other state leaves the current
    /// track playing.
    /// </summary>
    public void SetStateBasedBGM(GameManager.SoundState soundState)
    {
        if(soundState.Equals(GameManager.SoundState.MENUSOUND))
        {
            PlayBGMSound(BGM.MAIN_MENU);
        }
        else if(soundState.Equals(GameManager.SoundState.GAMEPLAYSOUND))
        {
            PlayBGMSound(BGM.GAME_PLAY);
        }
    }


    /// <summary>
    /// Only the baby-crying and bus-engine states play anything, each as a one-shot on the effects
    /// source, and other states are ignored.
    /// </summary>
    public void PlaySound(GameManager.SoundState soundState)
    {
        if(soundState.Equals(GameManager.SoundState.BABYCRYINGSOUND))
        {
            sfxAudioSource.PlayOneShot(babyCrying);
        }
        else if(soundState.Equals(GameManager.SoundState.BUSENGINESOUND))
        {
            sfxAudioSource.PlayOneShot(busEngine);
        }
    }

    /// <summary>
    /// Assigns the looked-up clip and loops it, but a null clip, as for NONE, stops the source
    /// instead. Calling it with the track already playing restarts that track from the beginning.
    /// </summary>
    public void PlayBGMSound(BGM sound)
    {
        AudioClip audioClipToPlay = GetBGMSound(sound);
        bgmAudioSource.clip = audioClipToPlay;
        bgmAudioSource.loop = true;

        if (bgmAudioSource.clip)
        {
            bgmAudioSource.Play();
        }
        else
        {
            bgmAudioSource.Stop();
        }
    }

    /// <summary>
    /// One-shots overlap on the shared effects source, so rapid calls layer on each other instead
    /// of cutting each other off.
    /// </summary>
    public void PlayPlayerSound(PlayerSound sound)
    {
        AudioClip audioClipToPlay = GetPlayerSound(sound);
      
        sfxAudioSource.PlayOneShot(audioClipToPlay);
    }

    public void PlayNPCSound(NPCSound sound)
    {
        AudioClip audioClipToPlay = GetNPCSound(sound);
       
        sfxAudioSource.PlayOneShot(audioClipToPlay);
    }

    /// <summary>
    /// Works like PlayBGMSound on the environment source; for example, RAIN_MODE loops the rain
    /// clip until NIGHT_MODE or NONE replaces it.
    /// </summary>
    public void PlayEnvironmentSound(EnvironmentSound sound)
    {
        AudioClip audioClipToPlay = GetEnvironmentSound(sound);
        envAudioSource.clip = audioClipToPlay;
        envAudioSource.loop = true;

        if (envAudioSource.clip)
        {
            envAudioSource.Play();
        }
        else
        {
            envAudioSource.Stop();
        }
    }

    public void PlayGameSound(GameSound sound)
    {
        AudioClip audioClipToPlay = GetGameSound(sound);
      
        sfxAudioSource.PlayOneShot(audioClipToPlay);
    }

    AudioClip GetBGMSound(BGM requiredBGMSound)
    {
        return bgmSounds[requiredBGMSound];
    }

    AudioClip GetPlayerSound(PlayerSound requiredPlayerSound)
    {
        return playerSounds[requiredPlayerSound];
    }

    AudioClip GetNPCSound(NPCSound requiredNPCSound)
    {
        return npcSounds[requiredNPCSound];
    }

    AudioClip GetEnvironmentSound(EnvironmentSound requiredEnvironmentSound)
    {
        return envSounds[requiredEnvironmentSound];
    }

    AudioClip GetFollySound(FollySound requiredFollySound)
    {
        return follySounds[requiredFollySound];
    }

    AudioClip GetGameSound(GameSound requiredGameSound)
    {
        return gameSounds[requiredGameSound];
    }

    /// <summary>
    /// MuteSFX covers the environment source too, so this silences all three sources.
    /// </summary>
    public void MuteAudio()
    {
        MuteSFX();
        MuteBGM();
    }
    public void UnMuteAudio()
    {
        UnMuteSFX();
        UnMuteBGM();
    }

    /// <summary>
    /// Environment sounds count as effects here. Muting leaves the sources playing silently, so
    /// unmuting picks up at their current point.
    /// </summary>
    public void MuteSFX()
    {
        sfxAudioSource.mute = true;
        envAudioSource.mute = true;
    }

    public void MuteBGM()
    {
        bgmAudioSource.mute = true;
       
    }
    public void UnMuteSFX()
    {
        sfxAudioSource.mute = false;
        envAudioSource.mute = false;
    }

    public void UnMuteBGM()
    {
        bgmAudioSource.mute = false;
       
    }
  
}

/*
 * Holds one public method per sound. Background methods replace and restart the main clip, effect
 * methods play one-shots, and each does nothing when its clip is unassigned. Start applies isSound
 * to the mute flag and, unless isMultipleSounds is set, starts the menu music. PlayMuteSound and
 * PlayUnMuteSound keep isSound and the mute flag in step.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Persists across scenes. Music swaps the clip on this object's AudioSource, and effects play as
/// one-shots on that same source, so muting it silences both. inGameLoopAudioSource is a separate
/// source for the cream and soap sounds, which StopInGameLoop stops.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager> {
		/// <summary>
		/// Read only in Start and written by the mute methods. It has no effect on
		/// inGameLoopAudioSource.
		/// </summary>
		public bool isSound = true;
		public AudioSource inGameLoopAudioSource;
		
		public bool isMultipleSounds;//if this true then play different sounds else play background sound
	//music.
	public AudioClip buttonClickSound;
	public AudioClip trashSound;
	public AudioClip fanSound;
	public AudioClip killSound;
	public AudioClip pimpleSound;
	public AudioClip rubSound;
	public AudioClip soapSound;
	public AudioClip showerSound;
	public AudioClip towelSound;
	public AudioClip cameraClickSound;
	public AudioClip pluckerSound;
	
	public AudioClip levelFailedSound;
	public AudioClip levelSuccessSound;
	public AudioClip popUpSound;
	public AudioClip iapSuccessSound;
	public AudioClip dailyBonusSound;
	public AudioClip creamApplySound;
	
	//background sounds
	public AudioClip menuBGSound;
	public AudioClip selectionBGSound;
	public AudioClip spaBGSound;
	public AudioClip makeupBGSound;
	public AudioClip dressupBGSound;
	public AudioClip mehndiBGSound;
	public AudioClip DoliBGSound;
	public AudioClip CarBGSound;
    public AudioClip mandapBGSound;

	/// <summary>
	/// Cached in Awake. Every method except PlayPluckerSound goes through it, so none of them may
	/// run before Awake.
	/// </summary>
	private AudioSource myAudioSource;

	// Use this for initialization
	void Awake () {
		myAudioSource = GetComponent<AudioSource>();
		DontDestroyOnLoad(gameObject);
	}
	void Start()
	{
		if(!isSound)
		{
			myAudioSource.mute = true;
		} else {
			myAudioSource.mute = false;
		}
		if(isMultipleSounds)
		{
		} else {
			//just play background sound
			PlayBackgroundSound();
		}
		// Covers isMultipleSounds or an unassigned menuBGSound: the source then plays whatever
		// clip it already holds, if any.
		if(!myAudioSource.isPlaying)
		{
			myAudioSource.Play();
		}
	}
	public void PlayCreamApplySound()
	{
		// Runs even when creamApplySound is unassigned, so calling this always stops a playing
		// soap loop.
		StopInGameLoop();
		if(creamApplySound)
		{
			inGameLoopAudioSource.clip =  creamApplySound;
			inGameLoopAudioSource.Play();
		}
	}
	/// <summary>
	/// inGameLoopAudioSource must be assigned, since this and the cream and soap methods use it
	/// without a null check.
	/// </summary>
	public void StopInGameLoop()
	{
		inGameLoopAudioSource.Stop();
	}
	/// <summary>
	/// Start also calls this, so the menu clip is the default music.
	/// </summary>
	public void PlayBackgroundSound()
	{
		if(menuBGSound)
		{
			myAudioSource.clip =  menuBGSound;
			myAudioSource.Play();	
		}
	}
	public void PlaySelectionSound()
	{
		if(selectionBGSound)
		{
		  myAudioSource.clip =  selectionBGSound;
		  myAudioSource.Play();
		}

	}
	public void PlaySpaSound()
	{
		if(spaBGSound)
		{
		  myAudioSource.clip =  spaBGSound;
		  myAudioSource.Play();
		}

	}
	public void PlayMakeupBackgroundSound()
	{
		if(makeupBGSound)
		{
		  myAudioSource.clip =  makeupBGSound;
		  myAudioSource.Play();
		}

	}
	public void PlayDressupBackgroundSound()
	{
		if(dressupBGSound)
		{
		  myAudioSource.clip =  dressupBGSound;
		  myAudioSource.Play();
		}

	}
	public void PlayMehndiBackgroundSound()
	{
		if(mehndiBGSound)
		{
		  myAudioSource.clip =  mehndiBGSound;
		  myAudioSource.Play();
		}
	}
	public void PlayDolliBackgroundSound()
	{
		if(DoliBGSound)
		{
		  myAudioSource.clip =  DoliBGSound;
		  myAudioSource.Play();
		}
	}
	public void PlayCarBackgroundSound()
	{
		if(CarBGSound)
		{
		  myAudioSource.clip =  CarBGSound;
		  myAudioSource.Play();
		}
	}
    public void PlayMandapBackgroundSound()
    {
        if (mandapBGSound)
        {
            myAudioSource.clip = mandapBGSound;
            myAudioSource.Play();
        }
    }
	public void PlayPluckerSound()
	{
		if(pluckerSound)
		{
			// Fetches the AudioSource again instead of using myAudioSource. Both come from
			// GetComponent on this object, so they are the same source.
			GetComponent<AudioSource>().PlayOneShot(pluckerSound);
			
		}
	}
	public void PlayButtonClickSound()
	{
		if(buttonClickSound)
		{
			myAudioSource.PlayOneShot(buttonClickSound);
			
		}
	}
	public void PlayCameraClickSound()
	{
		if(cameraClickSound)
		{
			myAudioSource.PlayOneShot(cameraClickSound);
			
		}
	}
	public void PlayTrashSound()
	{
		if(trashSound)
		{
			myAudioSource.PlayOneShot(trashSound);
			
		}
	}
	public void PlayFanSound()
	{
		if(fanSound)
		{
			myAudioSource.PlayOneShot(fanSound);
			
		}
	}
	public void PlayKillSound()
	{
		if(killSound)
		{
			myAudioSource.PlayOneShot(killSound);
			
		}
	}
	public void PlayRubSound()
	{
		if(rubSound)
		{
			myAudioSource.PlayOneShot(rubSound);
			
		}
	}
	public void PlayPimplePopSound()
	{
		
		if(pimpleSound)
		{
			myAudioSource.PlayOneShot(pimpleSound);
			
		}
	}
	public void PlaySoapSound()
	{
		
		if(soapSound)
		{
			// Unlike PlayCreamApplySound, this does not call StopInGameLoop first. Assigning the
			// clip and calling Play replaces whatever the loop source was playing.
			inGameLoopAudioSource.clip =  soapSound;
			inGameLoopAudioSource.Play();
			
		}
	}
	public void PlayShowerSound()
	{
		
		if(showerSound)
		{
			myAudioSource.PlayOneShot(showerSound);
			
		}
	}
	public void PlayTowelSound()
	{
		
		if(towelSound)
		{
			myAudioSource.PlayOneShot(towelSound);
			
		}
	}
	public void PlayLevelFailedSound()
	{
		if(levelFailedSound)
		{
			myAudioSource.PlayOneShot(levelFailedSound);
			
		}
	}
	public void PlayLevelCompleteSound()
	{
		if(levelSuccessSound)
		{
			myAudioSource.PlayOneShot(levelSuccessSound);
		}
	}
	public void PlayPopUpSound()
	{
		if(popUpSound)
		{
			myAudioSource.PlayOneShot(popUpSound);
		}
	}
	public void PlayIAPSucessSound()
	{
		if(iapSuccessSound)
		{
			myAudioSource.PlayOneShot(iapSuccessSound);
		}
	}
	
	public void PlayDailyBonusSound()
	{
		if(dailyBonusSound)
		{
			myAudioSource.PlayOneShot(dailyBonusSound);
		}
	}
	/// <summary>
	/// Mutes only the main source. Sounds on inGameLoopAudioSource keep playing.
	/// </summary>
	public void PlayMuteSound()
	{
		isSound = false;
		myAudioSource.mute = true;
	}
	public void PlayUnMuteSound()
	{
		isSound = true;
		myAudioSource.mute = false;
	}
}

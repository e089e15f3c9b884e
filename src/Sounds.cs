/*
 * Central audio player kept as one instance across scene loads: it holds an AudioSource per music
 * track and effect and gates playback on sound and music switches saved in PlayerPrefs. Music play
 * calls check MusicEnabled and effect play calls check SoundEnabled, and both getters reload the
 * saved values first, so a change saved elsewhere applies on the next play. Stop calls ignore the
 * switches. Toggling music through the setter or Enable/DisableMusic also starts or stops the main
 * menu track.
 */
using UnityEngine;

public class Sounds : MonoBehaviour 
{
    public AudioSource game, mainMenu, dayComplete, dayFailed, fryHotDog, newCustomer, orderFailed, orderSuccess, selectBread, selectDrink, selectFries, selectSauce,
        timeLeftAlarm, trash;

	private static Sounds _instance;

	/// <summary>
	/// Stored as 1 or 0, the same ints written to PlayerPrefs.
	/// </summary>
	int soundEnabled = 1;
	int musicEnabled = 1;

	public void StopMusic()
	{
		MainMenuStop();
	}

	public void PlayMusic()
	{
		MainMenuPlay();
	}

	public void DisableSound()
	{
		soundEnabled = 0;
		Save ();
	}

	public void EnableSound()
	{
		soundEnabled = 1;
		Save ();
	}

	public void DisableMusic()
	{
		StopMusic ();
		musicEnabled = 0;
		Save ();
	}

	public void EnableMusic()
	{
		musicEnabled = 1;
		Save ();
		// Play runs after Save, so the MusicEnabled check inside MainMenuPlay, which reloads
		// prefs, sees 1.
		MainMenuPlay ();
	}

	public bool SoundEnabled
	{
		get 
        {
			Load ();
			return soundEnabled == 1 ? true : false;
		}
		set 
        {
			soundEnabled = value ? 1 : 0;
			Save ();
		}
	}

	public bool MusicEnabled
	{
		get 
        {
			Load ();
			return musicEnabled == 1 ? true : false;
		}
		set 
        {
			musicEnabled = value ? 1 : 0;
			// Saves before starting or stopping menu music, since the getter inside MainMenuPlay
			// reloads prefs.
			Save ();
			if (value) 
            {
				PlayMusic ();
			} 
			else 
            {
				StopMusic ();
			}
		}
	}

	void Save()
	{
		PlayerPrefs.SetInt ("soundEnabled", soundEnabled);
		PlayerPrefs.SetInt ("musicEnabled", musicEnabled);
		PlayerPrefs.Save ();
	}

	void Load()
	{
		// Passing the current field as default leaves it unchanged when the key was never saved.
		soundEnabled = PlayerPrefs.GetInt ("soundEnabled", soundEnabled);
		musicEnabled = PlayerPrefs.GetInt ("musicEnabled", musicEnabled);
	}

	void Awake()
	{
		// The first Sounds to wake becomes the instance and survives scene loads, and any later
		// copy destroys its whole GameObject so one player remains. The final branch runs when
		// Instance already found this object through FindObjectOfType before its Awake; it then
		// only loads the saved switches.
		if (_instance == null) 
        {
			_instance = this;
			DontDestroyOnLoad (this);
		}
		else if (this != _instance)
		{	
			Destroy (this.gameObject);
		}
		else
			Load ();
	}

	void Start () 
    {
		Load ();
	}

	public static Sounds Instance
	{
		get 
        {
			if(_instance == null)
			{
				// Before any Awake has set the instance, the getter searches the loaded scenes and
				// marks the found object to survive loads; it returns null when none exists, which
				// is why callers such as GamePlaySound test it first.
				_instance = FindObjectOfType<Sounds>();
                if (_instance && _instance.gameObject)
                {
				    DontDestroyOnLoad(_instance.gameObject);
                }
			}
			return _instance;
		}
	}

    public void GamePlay()
    {
        // Plays only when the clip is assigned and the saved music switch is on; each effect
        // method below follows the same pattern with SoundEnabled.
        if (game && MusicEnabled)
        {
            game.Play();
        }
    }

    public void GameStop()
    {
        if (game)
        {
            game.Stop();
        }
    }

    public void MainMenuPlay()
    {
        if (mainMenu && MusicEnabled)
        {
            mainMenu.Play();
        }
    }

    public void MainMenuStop()
    {
        if (mainMenu)
        {
            mainMenu.Stop();
        }
    }

    public void DayCompletePlay()
    {
        if (dayComplete && SoundEnabled)
        {
            dayComplete.Play();
        }
    }

    public void DayFailedPlay()
    {
        if (dayFailed && SoundEnabled)
        {
            dayFailed.Play();
        }
    }

    public void FryHotDogPlay()
    {
        if (fryHotDog && SoundEnabled)
        {
            fryHotDog.Play();
        }
    }

    /// <summary>
    /// Stopping is not gated on SoundEnabled, so turning sound off while frying still lets the clip
    /// be stopped.
    /// </summary>
    public void FryHotDogStop()
    {
        if (fryHotDog)
        {
            fryHotDog.Stop();
        }
    }

    public void NewCustomerPlay()
    {
        if (newCustomer && SoundEnabled)
        {
            newCustomer.Play();
        }
    }

    public void OrderFailedPlay()
    {
        if (orderFailed && SoundEnabled)
        {
            orderFailed.Play();
        }
    }

    public void OrderSuccessPlay()
    {
        if (orderSuccess && SoundEnabled)
        {
            orderSuccess.Play();
        }
    }

    public void SelectBreadPlay()
    {
        if (selectBread && SoundEnabled)
        {
            selectBread.Play();
        }
    }

    public void SelectDrinkPlay()
    {
        if (selectDrink && SoundEnabled)
        {
            selectDrink.Play();
        }
    }

    public void SelectFriesPlay()
    {
        if (selectFries && SoundEnabled)
        {
            selectFries.Play();
        }
    }

    public void SelectSaucePlay()
    {
        if (selectSauce && SoundEnabled)
        {
            selectSauce.Play();
        }
    }

    public void TimeLeftAlarmPlay()
    {
        if (timeLeftAlarm && SoundEnabled)
        {
            timeLeftAlarm.Play();
        }
    }

    public void TimeLeftAlarmStop()
    {
        if (timeLeftAlarm)
        {
            timeLeftAlarm.Stop();
        }
    }

    public void TrashPlay()
    {
        if (trash && SoundEnabled)
        {
            trash.Play();
        }
    }
}

/*
 * Plays the main menu music for this object's lifetime, starting on Awake and stopping on
 * OnDestroy, and skips both when no Sounds object is found.
 */
using UnityEngine;

public class PlayMenuSound : MonoBehaviour 
{
	void Awake () 
    {
        if (Sounds.Instance)
        {
           Sounds.Instance.MainMenuPlay();
        }
	}

    void OnDestroy()
    {
        if (Sounds.Instance)
        {
            Sounds.Instance.MainMenuStop();
        }
    }
}

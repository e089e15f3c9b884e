/*
 * Plays the gameplay music while this object exists, starting it on Awake and stopping it on
 * OnDestroy, and skips both when no Sounds object is found.
 */
using UnityEngine;

public class GamePlaySound : MonoBehaviour 
{
	void Awake () 
    {
        if (Sounds.Instance)
        {
            Sounds.Instance.GamePlay();
        }
	}

	void OnDestroy()
	{
        if (Sounds.Instance)
        {
            Sounds.Instance.GameStop();
        }
	}
}

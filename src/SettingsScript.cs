/*
 * Runs the settings screen. It hides the banner and shows music and sound buttons whose sprites
 * follow the Sounds state. It also offers a reset behind a confirm panel. Each frame, a click is
 * raycast at the cursor and matched against the buttons, doing at most one action. The confirm
 * panel slides in and out along x with iTween; UI hides as the panel starts in and comes back only
 * when the slide out ends.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour {

    public Sprite on;
    public Sprite off;
    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite soundOn;
    public Sprite soundOff;
    public GameObject resetMenu;
    public GameObject resetYesButton;
    public GameObject resetNoButton;
    public GameObject resetButton;
    public GameObject soundButton;
    public GameObject musicButton;
    public GameObject UI;

    public Vector3 positionOrigin = new Vector3(0f, 0f, 0f);
    public Vector3 positionOut = new Vector3(-10f, 0f, 0f);

    public bool menuShown = false;

    // Use this for initialization
    void Start()
    {
        ConsoliAds.Instance.HideBanner();
        SetSoundStatus();
        SetMusicStatus();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero-length ray at the cursor returns the collider under it, if there is one.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0f);

            if (hit)
            {
                if (hit.transform.gameObject == musicButton)
                {
                    // Toggles from the current state, then redraws the icon from Sounds so the
                    // sprite shows the setting actually in force.
                    if (Sounds.Instance.MusicEnabled)
                    {
                        Sounds.Instance.DisableMusic();
                    }
                    else
                    {
                        Sounds.Instance.EnableMusic();
                    }
                    SetMusicStatus();
                    return;
                }
                else if (hit.transform.gameObject == soundButton)
                {
                    if (Sounds.Instance.SoundEnabled)
                    {
                        Sounds.Instance.DisableSound();
                    }
                    else
                    {
                        Sounds.Instance.EnableSound();
                    }
                    SetSoundStatus();
                    return;
                }
                else if (hit.transform.gameObject == resetButton)
                {
                    ShowResetMenu();
                    return;
                }
                else if (hit.transform.gameObject == resetYesButton)
                {
                    // After Economy.Reset, music and sound are both turned back on and their icons
                    // are redrawn.
                    Economy.Instance.Reset();
                    HideResetMenu();
                    Sounds.Instance.EnableMusic();
                    Sounds.Instance.EnableSound();
                    SetMusicStatus();
                    SetSoundStatus();
                    return;
                }
                else if (hit.transform.gameObject == resetNoButton)
                {
                    HideResetMenu();
                    return;
                }
            }
        }
    }

    private void SetMusicStatus()
    {
        if (Sounds.Instance.MusicEnabled)
        {
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOn;
        }
        else
        {
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOff;
        }
    }

    private void SetSoundStatus()
    {
        if (Sounds.Instance.SoundEnabled)
        {
            soundButton.GetComponent<SpriteRenderer>().sprite = soundOn;
        }
        else
        {
            soundButton.GetComponent<SpriteRenderer>().sprite = soundOff;
        }
    }

    private void ShowResetMenu()
    {
        UI.SetActive(false);
        // iTween calls the oncomplete name on this object when the tween ends, so renaming
        // ResetMenuShowAnimateComplete or ResetMenuHideAnimateComplete without changing these
        // strings stops the callbacks.
        iTween.MoveTo(resetMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo", "oncomplete", "ResetMenuShowAnimateComplete", "oncompletetarget", gameObject));
    }

    private void HideResetMenu()
    {
        iTween.MoveTo(resetMenu, iTween.Hash("x", positionOut.x, "easeType", "easeInOutExpo", "oncomplete", "ResetMenuHideAnimateComplete", "oncompletetarget", gameObject));
    }

    public void ResetMenuShowAnimateComplete()
    {

    }

    /// <summary>
    /// Runs at the end of the hide tween, so the main UI returns only after the panel has moved
    /// away.
    /// </summary>
    public void ResetMenuHideAnimateComplete()
    {
        UI.SetActive(true);
    }
}

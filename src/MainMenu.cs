/*
 * Runs the main menu. On start it shows the rate-us panel once if Economy asks for it, switches
 * from game sound to menu music and shows a banner. Each frame it opens the exit panel on Escape,
 * or on a click handles the panel buttons found by a raycast at the cursor. Panels slide in and
 * out along x with iTween, and UI is hidden while a panel is shown.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public GameObject exitMenu;
    public GameObject rateUsMenu;
    public GameObject exitYesButton;
    public GameObject exitNoButton;
    public GameObject rateUsNowButton;
    public GameObject rateUsLaterButton;
    public GameObject UI;

    public Vector3 positionOrigin = new Vector3(0f, 0f, 0f);
    public Vector3 positionOut = new Vector3(-10f, 0f, 0f);

    private bool menuShown = false;

	// Use this for initialization
	void Start () {
        // The flag is cleared before the panel opens, so the prompt appears only once per request.
        if(Economy.Instance.ShowRateUs)
        {
            Economy.Instance.ShowRateUs = false;
            RateUsMenuShow();
        }
        Sounds.Instance.GameStop();
        Sounds.Instance.MainMenuPlay();
        ConsoliAds.Instance.ShowBanner(0);
	}

    void Update()
    {
        // GetKey is true on every frame the key is held; menuShown keeps the panel from being
        // reopened, and clicks are not checked in those frames.
        if(Input.GetKey(KeyCode.Escape))
        {
            if (!menuShown)
            {
                ExitMenuShow();
            }
        }
        else if(Input.GetMouseButtonDown(0))
        {
            RaycastHit2D clickedOn = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0f);

            if (clickedOn)
            {
                if (clickedOn.transform.gameObject == exitYesButton)
                {
                    // Application.Quit has no effect in the editor.
                    Application.Quit();
                }
                else if (clickedOn.transform.gameObject == exitNoButton)
                {
                    ExitMenuHide();
                }
                else if(clickedOn.transform.gameObject == rateUsNowButton)
                {
                    // Opens the link GameManager returns for the key "rate", then slides the panel
                    // away.
                    Application.OpenURL(GameManager.Instance.GetUrl("rate"));
                    RateUsMenuHide();
                }
                else if (clickedOn.transform.gameObject == rateUsLaterButton)
                {
                    RateUsMenuHide();
                }
            }
        }
    }

    private void ExitMenuShow()
    {
        menuShown = true;
        UI.SetActive(false);
        // Only x is tweened: positionOrigin.x brings the panel on screen and positionOut.x, -10 by
        // default, moves it off.
        iTween.MoveTo(exitMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo"));
    }

    private void ExitMenuHide()
    {
        menuShown = false;
        iTween.MoveTo(exitMenu, iTween.Hash("x", positionOut.x, "easeType", "easeInOutExpo"));
        UI.SetActive(true);
    }

    private void RateUsMenuShow()
    {
        menuShown = true;
        UI.SetActive(false);
        iTween.MoveTo(rateUsMenu, iTween.Hash("x", positionOrigin.x, "easeType", "easeInOutExpo"));
    }

    private void RateUsMenuHide()
    {
        menuShown = false;
        iTween.MoveTo(rateUsMenu, iTween.Hash("x", positionOut.x, "easeType", "easeInOutExpo"));
        UI.SetActive(true);
    }

    void OnDestroy()
    {
        // The check skips the call when the Sounds object has already been destroyed, as can
        // happen while scenes unload or the app quits.
        if (Sounds.Instance)
        {
            Sounds.Instance.MainMenuStop();
        }
    }
}

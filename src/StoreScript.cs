/*
 * Drives the store scene: it shows the coin count from Economy every frame, starts the menu music,
 * and slides in one of two iTween panels, one for an unlocked item and one for too few coins.
 * NotEnoughCoins and ItemBought are the entry points for purchase results; while a panel is up the
 * rest of the UI is switched off, and the panel's back button reloads the Store scene, which
 * resets everything.
 */
using UnityEngine;

public class StoreScript : MonoBehaviour 
{
    public GUIText customerCoins;
    public GameObject itemUnlockedMenu;
    public GameObject noCoinsMenu;
    public GameObject unlockedItem;
    public GameObject itemUnlockedBackButton;
    public GameObject noCoinsBackButton;
    public GameObject UI;
    public GUIText newItemText;

    void Start() 
    {
        // Update rewrites this count every frame, so the value set here, before Economy.Load runs,
        // is replaced on the next frame.
        customerCoins.text = Economy.Instance.Coins.ToString();
        ConsoliAds.Instance.HideBanner();
        Economy.Instance.Load();
        // Stopping the menu track before playing it restarts it from the beginning, and the game
        // track is silenced; MainMenuPlay still does nothing when music is off.
        Sounds.Instance.GameStop();
        Sounds.Instance.MainMenuStop();
        Sounds.Instance.MainMenuPlay();
    }

    void Update()
    {
        customerCoins.text = Economy.Instance.Coins.ToString();

        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouse.x, mouse.y), Vector2.zero);
            
            if (hit)
            {
                if (hit.transform.gameObject == noCoinsBackButton)
                {
                    // Both back buttons close their panel by reloading the whole Store scene
                    // rather than tweening it out.
                    Application.LoadLevel("Store");
                }
                else if (hit.transform.gameObject == itemUnlockedBackButton)
                {
                    Application.LoadLevel("Store");
                }
            }
        }
    }

    public void NotEnoughCoins()
    {
        ShowNoCoinsMenu();
    }

    public void ItemBought(ItemType _type, int _flavor)
    {
        unlockedItem.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetStoreSprite(_type, _flavor);

        // Only the four listed item types set a message; any other value keeps the previous text.
        switch (_type)
        {
            case ItemType.Bread:
                newItemText.text = "New Bread Unlocked.";
                break;
            case ItemType.Drink:
                newItemText.text = "New Juice Unlocked.";
                break;
            case ItemType.Fries:
                newItemText.text = "French Fries Unlocked.";
                break;
            case ItemType.Sauce:
                newItemText.text = "New sauce Unlocked.";
                break;
        }
        ShowUnlockedMenu();

        if (Economy.Instance.Tutorial)
        {
            Economy.Instance.Tutorial = false;
        }
    }

    void HideUnlockedMenu()
    {
        // Slides the panel to x = -10 and, when the tween ends, calls AnimateHideMenuComplete on
        // this object to turn the UI back on.
        iTween.MoveTo(itemUnlockedMenu, iTween.Hash("x", -10, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "AnimateHideMenuComplete", "oncompletetarget", gameObject));
    }

	void ShowUnlockedMenu()
    {
        UI.SetActive(false);
		// The UI is turned off first, so its objects stop showing and taking raycast hits while
		// the panel, after a 0.1 second delay, slides to x = 0.
		iTween.MoveTo( itemUnlockedMenu, iTween.Hash( "x", 0, "easeType", "easeInOutExpo", "delay", .1) );
	}

    void HideNoCoinsMenu()
    {
        iTween.MoveTo(noCoinsMenu, iTween.Hash("x", -10, "easeType", "easeInOutExpo", "delay", .1, "oncomplete", "AnimateHideMenuComplete", "oncompletetarget", gameObject));
    }

    void ShowNoCoinsMenu()
    {
        UI.SetActive(false);
        iTween.MoveTo(noCoinsMenu, iTween.Hash("x", 0, "easeType", "easeInOutExpo", "delay", .1));
    }

    void AnimateHideMenuComplete()
    {
        UI.SetActive(true);
    }
}

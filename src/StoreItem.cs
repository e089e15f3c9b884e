/*
 * A store entry for one type and flavor. It shows the store sprite, a lock and the cost, plus a
 * buy button while the item is locked. Each frame with a click, it raycasts at the cursor. A hit
 * on its own buy button buys through Economy when the coins are enough, then reports to a
 * StoreScript if one exists.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour {

    public int flavor;
    public ItemType type;
    public GameObject buyButton;
    public GameObject lockObject;
    public GUIText coinText;
    
    private bool isLocked;
    private int cost;

    private SpriteRenderer spriteRenderer;

	// Use this for initialization
    void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
        SetSprite();
    }

    // Update is called once per frame
    void Update () {
        if(Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0f);

            if (hit)
            {
                if(hit.transform.gameObject == buyButton)
                {
                    // Buying needs a cost no higher than the coin count: a cost of 50 with 50
                    // coins buys, while 49 coins reports NotEnoughCoins.
                    if(Economy.Instance.GetCost(type, flavor) <= Economy.Instance.Coins)
                    {
                        Economy.Instance.BuyItem(type, flavor);
                        // Re-reads the lock and cost from Economy so the entry shows the result of
                        // the purchase.
                        SetSprite();
                        StoreScript so = FindObjectOfType<StoreScript>();
                        if (so)
                        {
                            so.ItemBought(type, flavor);
                        }
                    }
                    else
                    {
                        StoreScript so = FindObjectOfType<StoreScript>();
                        if (so)
                        {
                            so.NotEnoughCoins();
                        }
                    }
                }
            }
        }
	}

    private void SetSprite()
    {
        spriteRenderer.sprite = SpriteManager.Instance.GetStoreSprite(type, flavor);

        isLocked = !Economy.Instance.GetEnabled(type, flavor);
        cost = Economy.Instance.GetCost(type, flavor);
        lockObject.SetActive(isLocked);

        // The buy button is shown only while the item is locked; an inactive button's collider
        // takes no raycast hits.
        if(!isLocked)
        {
            buyButton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
        }
        coinText.text = cost.ToString();
    }
}

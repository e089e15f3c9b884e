/*
 * One customer slot on screen. SetCustomer activates it, stores the order and character, picks the
 * sprite and slides the UI 10 units right; the order is handed to the child OrderScript only when
 * that slide ends. Hide shifts the UI back and deactivates it. A Plate touching the customer asks
 * GamePlayScript to check the order.
 */
using UnityEngine;

public class CustomerScript : MonoBehaviour {

	public int index;
	public bool isAvailable = true;
	private Order currentOrder;
	private SpriteRenderer spriteRenderer;
	public GameObject UI;
	private int customerIndex;
	private bool isSad;

	
	public void SetCustomer(int _index, Order order)
	{
		gameObject.SetActive(true);
		currentOrder = order;
		customerIndex = _index;
		isSad = false;
		isAvailable = false;
		SetSprite();
		// iTween calls ShowComplete on this object when the slide ends, so the order appears only
		// after the customer arrives. Hide undoes this +10 shift.
		iTween.MoveTo(UI, iTween.Hash("x", UI.transform.position.x  + 10.0f, "easeType", "easeInOutExpo", "oncomplete", "ShowComplete", "oncompletetarget", gameObject));
		Sounds.Instance.NewCustomerPlay();
	}

	void SetSprite()
	{
		// The renderer is fetched from UI on first use, so both SetCustomer and SetState can draw
		// the sprite without a setup call.
		if(!spriteRenderer)
		{
			spriteRenderer = UI.GetComponent<SpriteRenderer>();
		}
		spriteRenderer.sprite = SpriteManager.Instance.GetCustomer(customerIndex, isSad);
	}


	public void Hide()
	{

		// This guard makes repeated Hide calls harmless: a second call does not shift the UI
		// another 10 units left.
		if(!isAvailable)
		{
			if(currentOrder != null)
			{
				currentOrder = new Order();
			}
			isAvailable = true;
			isSad= false;
			Vector3 _pos = UI.transform.position;
			_pos.x -= 10;
			UI.transform.position = _pos;
			gameObject.SetActive(false);
		}
	}

	void ShowComplete()
	{
		SetOrder(currentOrder);
	}

	void SetOrder(Order order)
	{
		gameObject.GetComponentInChildren<OrderScript>().SetOrder(order);
	}

	public void Flush()
	{
		if(gameObject.GetComponentInChildren<OrderScript>())
		{
			gameObject.GetComponentInChildren<OrderScript>().Flush();
		}
	}	

	public void SetState(bool state)
	{
		isSad = state;
		SetSprite();
	}	

	void OnTriggerEnter2D(Collider2D target)
	{	 
		if (target.gameObject.tag == "Plate") {
			GamePlayScript gamePlayScript = FindObjectOfType<GamePlayScript>();
			if(gamePlayScript)
			{
				// Passes the slot index set on this object, which GamePlayScript uses to index its
				// per-slot arrays.
				gamePlayScript.CheckOrder(index, currentOrder);
			}
			
		}
	}
}

/*
 * Shows or hides its own object. StartBlink activates it and fetches the SpriteRenderer once when
 * _flavor is 0, and Stop deactivates it again.
 */
using UnityEngine;

public class GlowScript : MonoBehaviour {

	private SpriteRenderer spriteRenderer;
	public float alpha = 1.0f;
	public bool isEnabled;
	public float step = 0.2f;
	public bool increase;
	
	public void StartBlink(ItemType _itemType, int _flavor, bool isOrder)
	{
		isEnabled = true;
		gameObject.SetActive(isEnabled);
		if(isEnabled)
		{
			if(_flavor == 0)
			{
				if(!spriteRenderer)
				{
					spriteRenderer = GetComponent<SpriteRenderer>();
				}
			}
		}
	}
	
	public void Stop()
	{
		isEnabled = false;
		gameObject.SetActive(isEnabled);
	}

}

/*
 * Sets this object's SpriteRenderer to androidTitle when the scene starts, on every platform.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour 
{
    public Sprite androidTitle;
    public Sprite iosTitle;

	// Use this for initialization
	void Start () 
    {
        SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = androidTitle;
	}
	
}

/*
 * Shows the background sprite at GameManager.backgroundIndex and reports the array length as
 * totalBackgrounds; the array must be non-empty and hold that index.
 */
using UnityEngine;

public class SetBackground : MonoBehaviour {

    public Sprite[] background;
	
	void Start () 
    {
        GameManager.Instance.totalBackgrounds = background.Length;
        SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        spriteRenderer.sprite = background[GameManager.Instance.backgroundIndex];
        
	}
}

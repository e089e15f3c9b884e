/*
 * Shows one life icon, switching its sprite between onSprite and offSprite as LivesScript calls
 * OnNew and OnLost. It starts on onSprite.
 */
using UnityEngine;

public class LifeScript : MonoBehaviour {

    public Sprite onSprite;
    public Sprite offSprite;
    private SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Awake () {
        spriteRenderer = GetComponent<SpriteRenderer>();

        spriteRenderer.sprite = onSprite;
    }

    public void OnNew()
    {
        spriteRenderer.sprite = onSprite;
    }

    public void OnLost()
    {
        spriteRenderer.sprite = offSprite;
    }
}

/*
 * Trash plays the trash sound and swaps this object's sprite for the one SpriteManager returns for
 * true.
 */
using UnityEngine;

public class TrashScript : MonoBehaviour 
{
    public void Trash()
    {
        Sounds.Instance.TrashPlay();
        gameObject.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetTrashSprite(true);
    }
	
	
}

/*
 * Lets the player drag this sprite with the pointer, then snaps it back to where the drag began
 * once the button is released.
 */
using UnityEngine;

public class UnCookedHotDog : MonoBehaviour 
{
    public Vector3 origPosition;
    public bool isDragging = false;
    private Vector3 handleToOriginVector;
    
    void OnMouseDown()
    {
        Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouse.x, mouse.y), Vector2.zero);
        if (hit)
        {
            if (hit.transform.gameObject == gameObject)
            {
                origPosition = gameObject.transform.position;
                // The offset keeps the grab point under the pointer and carries the depth gap
                // between pointer and object: object at (2, 1) clicked at (1.5, 1) gives (0.5, 0),
                // so a pointer at (3, 2) places it at (3.5, 2).
                handleToOriginVector = gameObject.transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                isDragging = true;
            }
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
        {
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + handleToOriginVector;
        }
    }

    void OnMouseUp()
	{
        if (isDragging)
        {
            // Release returns the object to origPosition; nothing here leaves it at the drop
            // point.
            gameObject.transform.position = origPosition;
            isDragging = false;
        }
    }
}

/*
 * A draggable ingredient for the plate. It reads from Economy whether its type and flavor are
 * unlocked and shows the matching sprite from SpriteManager. While unlocked, it can be dragged
 * onto a Plate to add itself to the CurrentOrder object. On release it returns to where the drag
 * began, so the same item can be used again.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour {

    // Variables for use from inspector
    public bool isLocked = false;
    public ItemType type;
    public int flavor;

    private SpriteRenderer spriteRenderer;

    private Vector3 handleToOriginVector;
    public bool isDragging = false;

    public bool doRotate = false;
    private float angleZ = -135f;

    public Vector3 origPosition;

    // Use this for initialization
    void Awake()
    {
        // Locked when Economy reports the type and flavor as not enabled; SetLock can change this
        // later and redraws the sprite.
        isLocked = !Economy.Instance.GetEnabled(type, flavor);
        origPosition = gameObject.transform.position;
        spriteRenderer = GetComponent<SpriteRenderer>();
        SetScreen();
    }

    public void SetLock(bool locked) {
        isLocked = locked;
        SetScreen();
    }

    private void SetScreen() {
        // The third argument picks the unlocked or the locked look.
        spriteRenderer.sprite = SpriteManager.Instance.GetSprite(type, flavor, !isLocked);
    }

    private void OnMouseDown()
    {
        // A zero-length ray at the cursor finds a collider there; the drag starts only if that
        // collider belongs to this item.
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0f);
        if (!isLocked && hit && hit.transform.gameObject == gameObject)
        {
            origPosition = gameObject.transform.position;
            if (doRotate)
            {
                // With doRotate the item turns by -135 degrees about z while held, and OnMouseUp
                // turns it back by the same amount.
                gameObject.transform.Rotate(0, 0, angleZ);
            }
            handleToOriginVector = gameObject.transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
            isDragging = true;
        }
    }

    private void OnMouseDrag()
    {

        if (isDragging)
        {
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + handleToOriginVector;
        }
    }

    private void OnMouseUp()
    {
        if (isDragging)
        {
            if (doRotate)
            {
                gameObject.transform.Rotate(0, 0, -angleZ);
            }
            gameObject.transform.position = origPosition;
            isDragging = false;
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Plate" && isDragging)
        {
            // Fires each time a dragged item enters a Plate; AddItem decides whether the item is
            // accepted.
            GameObject.Find("CurrentOrder").GetComponent<CurrentOrderScript>().AddItem(type, flavor);
        }
    }
}

using UnityEngine;

/// <summary>
/// The plate. Items dropped on it are added through AddItem, each accepted one with its selection
/// sound. It is dragged like an item and returns home on release; dropped on the trash it is
/// emptied.
/// </summary>
public class CurrentOrderScript : OrderScript {

    private Vector3 handleToOriginVector;
    public bool isDragging = false;
    public Vector3 origPosition;

    public new bool AddItem(ItemType _type, int _index)
    {
        if (!base.AddItem(_type, _index))
        {
            return false;
        }
        switch (_type)
        {
            case ItemType.Bread:
                Sounds.Instance.SelectBreadPlay();
                break;
            case ItemType.Drink:
                Sounds.Instance.SelectDrinkPlay();
                break;
            case ItemType.Fries:
                Sounds.Instance.SelectFriesPlay();
                break;
            case ItemType.Sauce:
                Sounds.Instance.SelectSaucePlay();
                break;
        }
        return true;
    }

    void OnMouseDown()
    {
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0f);
        if (hit && hit.transform.gameObject == gameObject)
        {
            origPosition = gameObject.transform.position;
            handleToOriginVector = gameObject.transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
            isDragging = true;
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
            gameObject.transform.position = origPosition;
            isDragging = false;
        }
    }

    /// <summary>
    /// Serving is left to the customer, which checks the plate when it touches it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Trash" && isDragging)
        {
            target.gameObject.GetComponent<TrashScript>().Trash();
            Flush();
        }
    }
}

/*
 * A cooked hot dog on the pan that times its own cooking and can be dragged to the plate.
 * StartCooking schedules Cooked after 2 seconds. Cooked schedules Burnt 3 seconds later, and Burnt
 * schedules RemoveBurnt a second after that. All of these are called through Invoke by method
 * name, so renaming them breaks the chain. Dragging is allowed only while isCooked is true, and
 * dropping the hot dog on a Plate hands the item to the CurrentOrder object. A rejected or missed
 * drop snaps it back to origPosition on release.
 */
using UnityEngine;

public class HotDogScript : MonoBehaviour {

    // Variables for use from inspector
    public ItemType type;
    public int flavor;

    private Vector3 handleToOriginVector;
    public bool isDragging = false;

    public Vector3 origPosition;

    public bool isCooked = false;
    public bool isBurnt = false;

    // Use this for initialization
    void Start () {
        origPosition = gameObject.transform.position;
    }

    void Awake() {
        origPosition = gameObject.transform.position;
    }

    public void OnMouseDown()
    {
        // RaycastAll rather than Raycast, so the hot dog is still found when other colliders lie
        // under the cursor too.
        RaycastHit2D[] hit = Physics2D.RaycastAll(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0f);
        if(!isDragging && isCooked && hit.Length > 0) {
            foreach (RaycastHit2D h in hit)
            {
                if (h.transform.gameObject == gameObject)
                {
                    origPosition = gameObject.transform.position;
                    // Keeps the grab offset so the hot dog doesn't jump to the cursor. Example: at
                    // (2,1), grabbed with the mouse at (1.5,1), the offset is (0.5,0), and a mouse
                    // at (3,2) then puts it at (3.5,2).
                    handleToOriginVector = gameObject.transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    isDragging = true;
                }
            }
        }
    }

    public void OnMouseDrag() {
        if (isDragging) {
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + handleToOriginVector;
        }
    }

    public void OnMouseUp() {
        if (isDragging) {
            gameObject.transform.position = origPosition;
            isDragging = false;
        }
    }

    void OnTriggerEnter2D(Collider2D target) {
        // Burnt hot dogs are refused here as well, since Burnt sets isBurnt and clears isCooked.
        if (target.gameObject.tag == "Plate" && isCooked && !isBurnt && isDragging) {
            // On false the hot dog stays in its drag and goes back to origPosition at mouse-up.
            if (GameObject.Find("CurrentOrder").GetComponent<CurrentOrderScript>().AddItem(type, flavor))
            {
                // Cancelling the pending Burnt and RemoveBurnt calls keeps an earlier timer from
                // acting on the hot dog after it has been served.
                CancelInvoke("Burnt");
                CancelInvoke("RemoveBurnt");
                gameObject.transform.position = origPosition;
                isCooked = false;
                isBurnt = false;
                isDragging = false;
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Resets every flag so a reused hot dog starts uncooked, then schedules Cooked in 2 seconds.
    /// </summary>
    public void StartCooking() {
        isCooked = false;
        isBurnt = false;
        isDragging = false;
        Invoke("Cooked", 2f);
    }

    public void Cooked() {
        isCooked = true;
        // The sound, animation and burn timer start only if the hot dog is still active; isCooked
        // is set either way.
        if (gameObject.activeSelf) {
            Sounds.Instance.FryHotDogPlay();
            gameObject.GetComponent<Animator>().SetInteger("AnimState", 1);
            Invoke("Burnt", 3f);
        }

    }

    /// <summary>
    /// Clearing isCooked stops further drags and plate drops; RemoveBurnt hides the hot dog 1
    /// second later.
    /// </summary>
    public void Burnt() {
        if (gameObject.activeSelf) {
            isBurnt = true;
            isCooked = false;
            gameObject.GetComponent<Animator>().SetInteger("AnimState", 2);
            Invoke("RemoveBurnt", 1f);
        }
    }

    void RemoveBurnt() {
        gameObject.SetActive(false);
    }
}

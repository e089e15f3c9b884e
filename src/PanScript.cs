/*
 * The pan that cooks hot dogs. When an object tagged HDUncooked touches it, the pan shows its own
 * hot dog and starts that hot dog's cooking timer. Mouse events on the pan are passed on to the
 * hot dog while it is active, so grabbing the pan grabs the hot dog.
 */
using UnityEngine;

public class PanScript : MonoBehaviour {



    public GameObject hotDog;
    public bool isEmpty = true;

    // Use this for initialization
    void Awake()
    {
        hotDog.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "HDUncooked")
        {
            hotDog.SetActive(true);
            hotDog.GetComponent<HotDogScript>().StartCooking();
            // Sends OnMouseUp to the object named HotDogUnCooked so its drag handling runs;
            // DontRequireReceiver avoids an error when no method takes the message.
            GameObject.Find("HotDogUnCooked").GetComponent<UnCookedHotDog>().SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnMouseDown()
    {
        if (hotDog.activeSelf)
        {
            hotDog.GetComponentInChildren<HotDogScript>().OnMouseDown();
        }
    }

    void OnMouseDrag()
    {
        if (hotDog.activeSelf)
        {
            hotDog.GetComponentInChildren<HotDogScript>().OnMouseDrag();
        }
    }

    void OnMouseUp()
    {
        if (hotDog.activeSelf)
        {
            hotDog.GetComponentInChildren<HotDogScript>().OnMouseUp();
        }
    }
}

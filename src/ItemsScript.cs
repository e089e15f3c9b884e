using UnityEngine;

/// <summary>
/// Holds references to ingredient objects set in the inspector.
/// </summary>
public class ItemsScript : MonoBehaviour {

    public GameObject[] items;

    // Update is called once per frame
    void Update () {
    }
}

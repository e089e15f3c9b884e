/*
 * Forces the main camera's aspect to the 800 by 480 reference in GameManager, about 1.67, whatever
 * the real screen shape.
 */
using UnityEngine;

public class MultiResolution : MonoBehaviour 
{
    public bool isPortrait = true;

    void Start()
    {
        var width = GameManager.Instance.originalWidth;
        var height = GameManager.Instance.originalHeight;
        var ratio = width / height;

        Camera.main.aspect = ratio;
    }

}

/*
 * Plays the splash. Menu music starts and a hot dog drops to basePoint's height. Then an animation
 * plays, and the MainMenu scene loads 2 seconds later.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour {

    public GameObject hotDogDroping;
    public GameObject basePoint;
    public GameObject hotDogAnim;

    // Use this for initialization
    void Start()
    {
        Sounds.Instance.MainMenuPlay();
        // After a 0.1 second delay only y is tweened; AnimateDropComplete is called by name on
        // this object when the drop ends.
        iTween.MoveTo(hotDogDroping, iTween.Hash("y", basePoint.transform.position.y, "easeType", "easeInOutExpo", "delay", 0.1, "oncomplete", "AnimateDropComplete", "oncompletetarget", gameObject));
    }

    // Called when animation is complete
    void AnimateDropComplete()
    {
        hotDogDroping.SetActive(false);
        hotDogAnim.GetComponent<Animator>().SetInteger("AnimState", 1);
        Invoke("LoadMenu", 2f);
    }

    void LoadMenu()
    {
        Application.LoadLevel("MainMenu");
    }
}

/*
 * Turns a sprite into a scene button: a left click whose 2D raycast lands on this object enlarges
 * it by 10%. One second later LoadScene restores its size, optionally stores a background name in
 * GameManager, and loads the named scene; loadLock ignores further clicks during that second.
 */
using UnityEngine;

public class ClickToScene : MonoBehaviour 
{
    public string scene;
    bool loadLock = false;
    public bool setBackGround;
    public string background;

    private Vector3 origScale = new Vector3(1, 1, 1);

	// Update is called once per frame
	void Update () 
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero-direction raycast returns the collider at the click point, so only a click on
            // this object's own collider passes the check below.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouse.x, mouse.y), Vector2.zero);

            if (!loadLock && hit && hit.transform.gameObject == gameObject)
            {
                Vector3 tempScale = gameObject.transform.localScale;
                tempScale.x *= 1.1f;
                tempScale.y *= 1.1f;
                gameObject.transform.localScale = tempScale;
                loadLock = true;
                Invoke("LoadScene", 1f);
            }
        }

	}

    void LoadScene()
    {
        gameObject.transform.localScale = origScale;
        loadLock = false;
        if (setBackGround)
        {
            GameManager.Instance.background = background;
        }
        Application.LoadLevel(scene);
    }
}

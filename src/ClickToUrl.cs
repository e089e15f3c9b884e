/*
 * Opens a store page when this object is clicked: the click is raycast in 2D and matched against
 * this object, and urlName is mapped to a link by GameManager.GetUrl.
 */
using UnityEngine;

public class ClickToUrl : MonoBehaviour 
{
    public string urlName;
    bool loadLock = false;

	// Update is called once per frame
	void Update () 
    {
        if (!loadLock && Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouse.x, mouse.y), Vector2.zero);
            
            // Matches by name, not by reference, so a clicked object that shares this object's
            // name also opens the link.
            if (hit && hit.transform.gameObject.name == gameObject.name)
            {
                LoadScene();
            }
        }
	}

    void LoadScene()
    {
        loadLock = true;
        if (urlName != null)
        {
            string url = GameManager.Instance.GetUrl(urlName);
            if (url != null)
            {
                Application.OpenURL(url);
            }
        }
    }
}

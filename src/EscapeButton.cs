/*
 * Handles the back key: while Escape is held it quits when exit is set, and otherwise loads the
 * scene named in level.
 */
using UnityEngine;

public class EscapeButton : MonoBehaviour 
{
    public string level;
    public bool exit;

	// Update is called once per frame
	void Update () 
    {
	    if (Input.GetKey(KeyCode.Escape))
        {
            if (exit)
            {
                Application.Quit();
            }
            else
            {
                Application.LoadLevel(level);
            }
        }
	}
}

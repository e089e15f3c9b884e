/*
 * Rescales every GUIText under this object, inactive ones included, once at start when the screen
 * differs from the 660 by 396 reference kept in GameManager.
 */
using UnityEngine;

public class GUITextScaler : MonoBehaviour 
{
    private bool exec = false;

	void Start () 
    {
	    if (!exec) 
        {
            if ( (Screen.width != GameManager.Instance.originalFontWidth) || (Screen.height != GameManager.Instance.originalFontHeight) ) 
            {
                exec = true;
                GUIText[] tempText = gameObject.GetComponentsInChildren<GUIText>(true);

                foreach (GUIText text in tempText) 
                {
                    float newWidth = Screen.width;
                    float newHeight = Screen.height;
                    // The smaller of the two axis scales is used, so text grows only as far as the
                    // tighter dimension allows; on a 1320 by 792 screen both scales are 2, so a
                    // font size of 20 becomes 40.
                    float ratio = Mathf.Min(GameManager.Instance.GUIScale().y, GameManager.Instance.GUIScale().x);
                    
                    // Font Size
                    int newFontSize = Mathf.RoundToInt(text.fontSize * ratio);
                    
                    // Scale
                    Vector3 newScale = new Vector3(text.gameObject.transform.localScale.x, text.gameObject.transform.localScale.y * (newWidth / newHeight), text.gameObject.transform.localScale.z);

                    
                    // Change Font Size and Scale
                    text.fontSize = newFontSize;
                    // The vertical scale was multiplied by the screen's width-to-height ratio,
                    // about 1.67 on 1320 by 792, while x and z stay as they were.
                    text.gameObject.transform.localScale = newScale;
                }
            }
        }
	}

}

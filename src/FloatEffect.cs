using UnityEngine;

public class FloatEffect : MonoBehaviour 
{
    private float startY;
    private float duration = 1;

	// Use this for initialization
	void Start () {
       
        startY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Bobbing height also depends on startY itself: startY of 2 gives 2 + (2 ± 1)/12, a 2.08
        // to 2.25 range.
        float newY = startY + ( startY + Mathf.Cos(Time.time / duration * 2) ) / 12;
        transform.position = new Vector2(transform.position.x, newY);
	}
}

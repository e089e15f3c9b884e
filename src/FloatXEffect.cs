using UnityEngine;

public class FloatXEffect : MonoBehaviour 
{
    private float startX;
    private float duration = 0.5f;
	public float step = 0.3f;

	// Use this for initialization
	void Start () {
       
        startX = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () 
    {
		// Offset scales with startX and step: startX of 1 and step 0.3 give a swing of 1 ± 0.025
		// around 1.05.
		float newX = startX + step * (startX + Mathf.Cos(Time.time / duration * 2) ) / 12;
        transform.position = new Vector2(newX, transform.position.y);
	}
}

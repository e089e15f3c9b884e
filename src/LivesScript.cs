using UnityEngine;

/// <summary>
/// Shows lives as icons. The first (maxLives - lives) icons are marked lost and the rest are on.
/// </summary>
public class LivesScript : MonoBehaviour {

    public GameObject[] livesUI;

    private int lives = 3;
    private int maxLives = 3;

    // Use this for initialization
    void Start () {
        SetScreen();
	}

    public void Lost()
    {
        lives--;
        SetScreen();
    }

    public void SetLives(int _lives)
    {
        lives = _lives;
        SetScreen();
    }

    public void SetScreen()
    {
        // Example: with 3 max and 1 life left, icons 0 and 1 turn off and icon 2 on. livesUI needs
        // at least maxLives entries.
        if ((maxLives - lives) > 0)
        {
            for (int i = 0; i < (maxLives - lives); i++)
            {
                livesUI[i].GetComponent<LifeScript>().OnLost();
            }
        }
        for (int i = System.Math.Max(0, maxLives - lives); i < maxLives; i++)
        {
            livesUI[i].GetComponent<LifeScript>().OnNew();
        }
    }
}

/*
 * Keeps state that lives across scenes in one lazily created plain object rather than a component:
 * score, lives, coins, pause and game-over flags, the chosen background and reference sizes for
 * screen scaling. Scripts reach it through Instance; GameStart resets a round, GameOver saves a
 * beaten high score, and GUIScale and GUIRatio compare the screen with the 660 by 396 reference.
 */
using System;
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public int score;
    public int highScore;
    public int lives = 3;
    public string background;
    public int backgroundIndex;
    public bool isGameOver;
    public bool isPaused;
    /// <summary>
    /// SetBackground overwrites this with the length of its sprite array, so the wrap-around in
    /// GameStart follows the sprites actually assigned.
    /// </summary>
    public int totalBackgrounds = 3;
    private Vector3 scale;
    public float originalWidth = 800f;
    public float originalHeight = 480f;
    public float originalFontWidth = 660f;
    public float originalFontHeight = 396f;
    public bool gameOverMenu = false;
    public bool pauseMenu = false;
    public int coins;
    public bool inPreview = true;

    /// <summary>
    /// Coins and high score are read from PlayerPrefs once, on first access to Instance, defaulting
    /// to 0.
    /// </summary>
    private GameManager()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        highScore = PlayerPrefs.GetInt("highscore", 0);
    }

    public static GameManager Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Matching ignores case, so "Rate" and "RATE" both give the rate link; any other name gives
    /// null. name must not be null.
    /// </summary>
    public string GetUrl(string name)
    {
        if (name.ToLower().Equals("rate"))
        {
            return AppConstants.RATE_URL;
        }
        else if (name.ToLower().Equals("morefun"))
        {
            return AppConstants.MORE_FUN_URL;
        }

        return null;
    }

    public void ShowGameOverMenu()
    {
        gameOverMenu = true;
    }

    public void HideGameOverMenu()
    {
        gameOverMenu = false;
    }

    public void ShowPauseMenu()
    {
        pauseMenu = true;
    }

    public void HidePauseMenu()
    {
        pauseMenu = false;
    }

    public void GameStart()
    {
        score = 0;
        lives = 3;
        isGameOver = false;
        isPaused = false;
        pauseMenu = false;
        gameOverMenu = false;
        Time.timeScale = 1;
        // Advances to the next background each round and wraps: with 3 backgrounds, index 2
        // becomes 0.
        backgroundIndex = (backgroundIndex + 1) % totalBackgrounds;
        inPreview = true;
    }

    public void GameOver()
    {
        // Only a strictly higher score is stored and saved; a tie keeps the old value.
        if ( score > highScore )
        {
            highScore = score;
            PlayerPrefs.SetInt ("highscore", highScore);
            PlayerPrefs.Save ();
        }

        isPaused = false;
        isGameOver = true;
    }

    public Vector3 GUIScale()
    {
        scale.x = Screen.width / originalFontWidth;
        scale.y = Screen.height / originalFontHeight;
        scale.z = 1;
        return scale;
    }

    public float GUIRatio()
    {
        // Works out to Screen.height / 396, so a 792-pixel-tall screen gives 2.
        float singlePixel = 1f / originalFontHeight;
        return Screen.height * singlePixel;
    }
}

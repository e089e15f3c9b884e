/*
 * Checks GameManager's round state. GameStart resets score, lives, the game-over flag and the time
 * scale and advances the background index. GameOver keeps the best score in PlayerPrefs. The URL
 * lookup, GUI scaling and menu flags are also covered.
 */
using UnityEngine;
using Xunit;

public class GameManagerTests : SceneTest
{
    [Fact]
    public void GameStartResetsTheRoundAndRotatesTheBackground()
    {
        GameManager game = GameManager.Instance;
        game.score = 5;
        game.lives = 1;
        game.isGameOver = true;
        game.totalBackgrounds = 3;
        // With three backgrounds, index 2 moves on to 0, so the rotation wraps after the last
        // background.
        game.backgroundIndex = 2;
        Time.timeScale = 0f;
        game.GameStart();
        Assert.Equal(0, game.score);
        Assert.Equal(3, game.lives);
        Assert.False(game.isGameOver);
        Assert.Equal(0, game.backgroundIndex);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GameOverKeepsAndSavesOnlyABeatenHighScore()
    {
        GameManager game = GameManager.Instance;
        game.score = game.highScore + 10;
        game.GameOver();
        int best = game.score;
        Assert.Equal(best, game.highScore);
        Assert.Equal(best, PlayerPrefs.GetInt("highscore"));
        Assert.True(game.isGameOver);
        game.score = 1;
        // A score of 1 does not beat the saved best, so highScore keeps its value.
        game.GameOver();
        Assert.Equal(best, game.highScore);
    }

    [Fact]
    public void UrlsScalesAndMenuFlags()
    {
        GameManager game = GameManager.Instance;
        Assert.Equal(AppConstants.RATE_URL, game.GetUrl("Rate"));
        Assert.Equal(AppConstants.MORE_FUN_URL, game.GetUrl("moreFun"));
        // Only the keys "Rate" and "moreFun" are tested, and an unknown key gives null.
        Assert.Null(game.GetUrl("unknown"));

        // At this height the ratio is 2 and the scale is 800/660 wide by 2 high, each compared to
        // four decimal places.
        Screen.height = 792;
        Assert.Equal(2f, game.GUIRatio(), 4);
        Vector3 scale = game.GUIScale();
        Assert.Equal(800f / 660f, scale.x, 4);
        Assert.Equal(2f, scale.y, 4);

        game.ShowGameOverMenu();
        game.ShowPauseMenu();
        Assert.True(game.gameOverMenu && game.pauseMenu);
        game.HideGameOverMenu();
        game.HidePauseMenu();
        Assert.False(game.gameOverMenu || game.pauseMenu);
    }
}

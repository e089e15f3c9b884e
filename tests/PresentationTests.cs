/*
 * Checks that music follows the loaded scene through one Sounds object that outlives scene loads,
 * and that scenes set up their presentation: camera aspect, text size, title and sausage motion,
 * the glow, and the chosen background.
 */
using UnityEngine;
using Xunit;

public class PresentationTests : SceneTest
{
    [Fact]
    public void MusicFollowsTheSceneAndOnlyTheFirstSoundsSurvives()
    {
        Load("MainMenu");
        // Menu music is checked only after a short wait; the return to MainMenu below shows that
        // game music stops at once while menu music starts only after this delay.
        Do("wait 0.1");
        Sounds first = Sounds.Instance;
        Assert.True(first.mainMenu.isPlaying);
        Load("GamePlay");
        Assert.True(first.game.isPlaying);
        Assert.False(first.mainMenu.isPlaying);
        // Exactly one Sounds exists after the second load and it is the first one, so later copies
        // do not survive.
        Assert.Same(first, Assert.Single(Object.FindObjectsOfType<Sounds>()));
        Load("MainMenu");
        Assert.False(first.game.isPlaying);
        Do("wait 0.1");
        Assert.True(first.mainMenu.isPlaying);
        Load("Settings");
        // Settings keeps the menu music going rather than restarting or stopping it.
        Assert.True(first.mainMenu.isPlaying);
        Load("GamePlay");
        Assert.False(first.mainMenu.isPlaying);
        Assert.Same(first, Sounds.Instance);
    }

    [Fact]
    public void CameraAspectTextScaleEffectsTitleAndBackground()
    {
        Screen.width = 1024;
        Screen.height = 768;
        Load("Store");
        Do("wait 0.1");
        // On a 1024x768 screen the camera still uses 800/480, about 1.6667 rather than 1.3333,
        // compared to 4 decimal places.
        Assert.Equal(800f / 480f, Camera.main.aspect, 4);
        Assert.Equal(31, Find("Coins").GetComponent<GUIText>().fontSize);

        Load("MainMenu");
        Do("wait 0.1");
        Assert.Equal("title", SpriteOf("Title"));
        Vector3 title = Find("Title").transform.position, sausage = Find("Sausage").transform.position;
        Do("wait 0.5");
        // Half a second later the title has moved vertically and the sausage horizontally.
        Assert.NotEqual(title.y, Find("Title").transform.position.y);
        Assert.NotEqual(sausage.x, Find("Sausage").transform.position.x);
        GlowScript glow = Find("Glow").GetComponent<GlowScript>();
        // Stop deactivates the glow object and StartBlink activates it again.
        glow.Stop();
        Assert.False(glow.gameObject.activeSelf);
        glow.StartBlink(ItemType.Bread, 0, false);
        Assert.True(glow.gameObject.activeSelf);

        // The index set before loading chooses "background2", one of three.
        GameManager.Instance.backgroundIndex = 2;
        Load("GamePlay");
        Do("wait 0.1");
        Assert.Equal("background2", SpriteOf("Background"));
        Assert.Equal(3, GameManager.Instance.totalBackgrounds);
    }
}

/*
 * Checks that the music and sound toggles swap their sprites, stop or start the menu music, and
 * are read back after a restart, and that the reset prompt keeps progress on No and on Yes clears
 * it and switches both toggles back on.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
    [Fact]
    public void TogglesSwitchSpritesAndMusicAndAreReadBackAfterARestart()
    {
        Load("Settings");
        Do("wait 0.1");
        Assert.Equal("music on", SpriteOf("Music"));
        Assert.True(Sounds.Instance.mainMenu.isPlaying);
        // One tap on each toggle turns it from on to off.
        Do("tap Music", "tap Sound");
        Assert.Equal("music off", SpriteOf("Music"));
        Assert.Equal("sound off", SpriteOf("Sound"));
        Assert.False(Sounds.Instance.mainMenu.isPlaying);

        // Restart clears every object but points PlayerPrefs at the same file, so the off settings
        // must come back from it.
        Restart();
        Load("Settings");
        Do("wait 0.1");
        Assert.Equal("music off", SpriteOf("Music"));
        Assert.Equal("sound off", SpriteOf("Sound"));
        Assert.False(Sounds.Instance.mainMenu.isPlaying);
        // With sound off, TrashPlay must leave no "sound trash play" line in the log.
        Sounds.Instance.TrashPlay();
        Assert.DoesNotContain("sound trash play", Host.Log);

        Do("tap Music", "tap Sound");
        Assert.True(Sounds.Instance.mainMenu.isPlaying);
        Assert.Equal("sound on", SpriteOf("Sound"));
        Sounds.Instance.TrashPlay();
        Assert.Contains("sound trash play", Host.Log);

        // Turning music off and on again through the property must start the menu music again.
        Sounds.Instance.MusicEnabled = false;
        Sounds.Instance.MusicEnabled = true;
        Assert.True(Sounds.Instance.mainMenu.isPlaying);
    }

    [Fact]
    public void ResetPromptNoKeepsProgressYesResetsItAndTurnsSoundBackOn()
    {
        // 30 coins earned minus 10 for Sauce0 leaves 20, which answering No must keep.
        Economy.Instance.DayComplete(30);
        Economy.Instance.BuyItem(ItemType.Sauce, 0);
        Economy.Instance.Tutorial = false;
        Load("Settings");
        // Music and sound are switched off first so that Yes can be seen turning them back on;
        // after 1.1 s the reset menu sits at x = 0 and SettingsUI is no longer found.
        Do("tap Music", "tap Sound", "tap Reset", "wait 1.1");
        Assert.Equal(0f, X("ResetMenu"));
        Assert.Null(Find("SettingsUI"));
        Do("tap No", "wait 1.1");
        Assert.NotNull(Find("SettingsUI"));
        Assert.Equal(20, Economy.Instance.Coins);

        Do("tap Reset", "wait 1.1", "tap Yes", "wait 1.1");
        Assert.Equal(0, Economy.Instance.Coins);
        Assert.Equal(1, Economy.Instance.Day);
        Assert.False(Economy.Instance.GetEnabled(ItemType.Sauce, 0));
        Assert.True(Economy.Instance.Tutorial);
        // The default of -1 tells a missing key apart from a stored 0, so the reset must have
        // written coins to PlayerPrefs.
        Assert.Equal(0, PlayerPrefs.GetInt("coins", -1));
        Assert.Equal("music on", SpriteOf("Music"));
        Assert.Equal("sound on", SpriteOf("Sound"));
        Assert.True(Sounds.Instance.mainMenu.isPlaying);
        Assert.Equal(-10f, X("ResetMenu"));
    }
}

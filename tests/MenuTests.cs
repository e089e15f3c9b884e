/*
 * Drives the Splash, MainMenu and Settings scenes with the same Do commands. The tests check the
 * animations, music, ads, URL openings, exit and rating prompts, and the scene changes and quits
 * recorded by Host.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void SplashDropsTheSausagePlaysMusicAndLoadsTheMainMenu()
    {
        Load("Splash");
        GameObject drop = Find("DropSausage");
        // By 1.5 s the dropped sausage has reached y −1 and been hidden, the sausage animation is
        // in state 1 and the menu music is playing. The main menu loads between 1.5 and 3.5 s.
        Do("wait 1.5");
        Assert.Equal(-1f, drop.transform.position.y);
        Assert.False(drop.activeSelf);
        Assert.Equal(1, Find("SausageAnim").GetComponent<Animator>().GetInteger("AnimState"));
        Assert.Contains("sound mainMenu play", Host.Log);
        Assert.Equal("Splash", Host.Scene);
        Do("wait 2");
        Assert.Equal("MainMenu", Host.Scene);
    }

    [Fact]
    public void PlayGrowsAndLoadsTheGameASecondLaterWithTheBannerShown()
    {
        Load("MainMenu");
        Do("tap Play");
        Assert.Contains("ad banner shown", Host.Log);
        // Play grows at once to a scale of 1.1. The scene changes between 0.8 and 1.1 s later and
        // starts on the kitchen background.
        Assert.Equal(1.1f, Find("Play").transform.localScale.x, 3);
        Do("wait 0.8");
        Assert.Equal("MainMenu", Host.Scene);
        Do("wait 0.3");
        Assert.Equal("GamePlay", Host.Scene);
        Assert.Equal("kitchen", GameManager.Instance.background);
    }

    [Fact]
    public void RateAndMoreOpenTheStoreLinks()
    {
        Load("MainMenu");
        Do("tap Rate", "tap More");
        Assert.Contains("open url " + AppConstants.RATE_URL, Host.Log);
        Assert.Contains("open url " + AppConstants.MORE_FUN_URL, Host.Log);
    }

    [Fact]
    public void EscapeShowsTheExitPromptNoClosesItYesQuits()
    {
        Load("MainMenu");
        // Escape slides the exit prompt in within 1.1 s and hides the menu. No reverses both, and
        // Yes quits.
        Do("key escape", "wait 1.1");
        Assert.Equal(0f, X("ExitMenu"));
        Assert.Null(Find("MenuUI"));
        Do("tap No", "wait 1.1");
        Assert.Equal(-10f, X("ExitMenu"));
        Assert.NotNull(Find("MenuUI"));
        Assert.False(Host.HasQuit);
        Do("key escape", "wait 1.1", "tap Yes");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void RatePromptShowsOnceWhenAskedLaterClosesItNowOpensTheLink()
    {
        // A pending rating prompt shows on the next MainMenu load and clears the flag, so a later
        // load shows nothing. Later closes it without opening the link.
        Economy.Instance.ShowRateUs = true;
        Load("MainMenu");
        Do("wait 1.1");
        Assert.Equal(0f, X("RateMenu"));
        Assert.False(Economy.Instance.ShowRateUs);
        Do("tap Later", "wait 1.1");
        Assert.Equal(-10f, X("RateMenu"));
        Assert.DoesNotContain("open url " + AppConstants.RATE_URL, Host.Log);
        Load("MainMenu");
        Do("wait 1.1");
        Assert.Equal(-10f, X("RateMenu"));

        Economy.Instance.ShowRateUs = true;
        Load("MainMenu");
        // Now opens the rating URL, closes the prompt and brings the menu back.
        Do("wait 1.1", "tap Now", "wait 1.1");
        Assert.Contains("open url " + AppConstants.RATE_URL, Host.Log);
        Assert.Equal(-10f, X("RateMenu"));
        Assert.NotNull(Find("MenuUI"));
    }

    [Fact]
    public void BackKeyLoadsItsLevelOrQuits()
    {
        Load("Settings");
        // Escape in Settings goes to MainMenu, while in Splash it quits.
        Do("key escape");
        Assert.Equal("MainMenu", Host.Scene);
        Load("Splash");
        Do("key escape");
        Assert.True(Host.HasQuit);
    }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a clean state: nothing loaded, PlayerPrefs emptied, Economy reset, the
/// 800x480 screen. Scenes come from the example's builders and are driven by its commands.
/// </summary>
public abstract class SceneTest
{
    private static readonly string prefs = Path.Combine(Path.GetTempPath(), "scene-test-prefs-" + Environment.ProcessId + ".txt");

    protected SceneTest()
    {
        Host.Reset();
        Screen.width = 800;
        Screen.height = 480;
        PlayerPrefs.Path = prefs;
        PlayerPrefs.DeleteAll();
        Economy.Instance.Reset();
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        Host.LoadScene(scene);
    }

    /// <summary>
    /// Runs typed commands, each of which must be carried out.
    /// </summary>
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(Commands.Run(command), command);
        }
    }

    /// <summary>
    /// Simulates a restart: every object gone and the settings read back from their file.
    /// </summary>
    protected static void Restart()
    {
        Host.Reset();
        PlayerPrefs.Path = prefs;
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string SpriteOf(string name)
    {
        return Find(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<GUIText>().text;
    }

    protected static float X(string name)
    {
        return Find(name).transform.position.x;
    }

    protected static int Count(string line)
    {
        return Host.Log.Count(l => l == line);
    }

    protected static GamePlayScript Game
    {
        get { return UnityEngine.Object.FindObjectOfType<GamePlayScript>(); }
    }

    protected static OrderScript Plate
    {
        get { return Find("CurrentOrder").GetComponent<CurrentOrderScript>(); }
    }

    /// <summary>
    /// Loads the game and serves the day's goal, one order at a time to the first customer.
    /// </summary>
    protected static void PlayDay()
    {
        Load("GamePlay");
        Do("wait 3.2");
        for (int i = Economy.Instance.Goal; i > 0; i--)
        {
            Serve(Game.customerOrders[0]);
            Do("wait 3.2");
        }
    }

    /// <summary>
    /// Cooks a sausage and builds the plate for the order, then hands it to the first customer.
    /// </summary>
    private static void Serve(Order order)
    {
        Do("drag HotDogUnCooked Pan", "wait 2.1", "drag Bread" + order.bread.index + " CurrentOrder", "drag HotDog CurrentOrder");
        foreach (OrderItem sauce in order.sauces)
        {
            Do("drag Sauce" + sauce.index + " CurrentOrder");
        }
        if (order.drink != null)
        {
            Do("drag Drink" + order.drink.index + " CurrentOrder");
        }
        if (order.fries)
        {
            Do("drag Fries0 CurrentOrder");
        }
        Do("drag CurrentOrder Customer0");
    }
}

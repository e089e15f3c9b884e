using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The commands a user types, one a line: tap NAME, drag NAME TARGET, key escape, wait SECONDS and
/// show. A name must be an active object on screen.
/// </summary>
public static class Commands
{
    private const int DragFrames = 10;

    /// <summary>
    /// Carries out one line; prints a one-line error and returns false when it cannot.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        if (words.Length == 2 && words[0] == "tap")
        {
            return Drag(words[1], words[1]);
        }
        if (words.Length == 3 && words[0] == "drag")
        {
            return Drag(words[1], words[2]);
        }
        if (words.Length == 2 && words[0] == "key" && words[1] == "escape")
        {
            Host.HoldKey(KeyCode.Escape);
            return true;
        }
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Host.Wait(seconds);
            return true;
        }
        if (words.Length == 1 && words[0] == "show")
        {
            Host.Listing().ForEach(Console.WriteLine);
            return true;
        }
        Console.WriteLine("unknown command: " + line);
        return false;
    }

    /// <summary>
    /// Presses on the object, moves the pointer onto the target over a few frames and releases; a
    /// tap is a drag onto itself, so the pointer does not move.
    /// </summary>
    private static bool Drag(string name, string target)
    {
        Vector3? from = ScreenPoint(name);
        Vector3? to = from == null || name == target ? from : ScreenPoint(target);
        if (from == null || to == null)
        {
            return false;
        }
        Host.Press(from.Value);
        for (int i = 1; name != target && i <= DragFrames; i++)
        {
            Host.Move(from.Value + (to.Value - from.Value) * ((float)i / DragFrames));
        }
        Host.Release();
        return true;
    }

    private static Vector3? ScreenPoint(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go && Host.OnScreen(go))
        {
            Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
            return new Vector3(p.x, p.y);
        }
        Console.WriteLine(name + " is not on screen");
        return null;
    }
}

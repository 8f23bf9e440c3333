using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene as the start does. The stand-in's state is static, so each test begins
// as a new program run would.
public abstract class Play
{
    protected StringWriter output = new StringWriter();
    protected Game game;

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameManager.skipCount = 0;
        Console.SetOut(output);
    }

    protected GameManager manager => game.manager;

    protected void Start(int level, params string[] commands)
    {
        game = new Game(level);
        Run(commands);
    }

    // False once the run has left for the main menu.
    protected bool Run(params string[] commands)
    {
        return commands.All(command => game.Run(command));
    }

    protected int Ads(int interstitial)
    {
        return output.ToString().Split('\n').Count(line => line.Trim() == "ConsoliAds interstitial " + interstitial);
    }

    // The children of the level's root, "(off)" marking the hidden ones.
    protected string Children(int level)
    {
        Transform root = manager.levels[level].transform;
        return string.Join(" ", Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).gameObject)
            .Select(child => child.name + (child.activeSelf ? "" : "(off)")));
    }
}

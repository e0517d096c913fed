using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game as the Unity player would: the first scene, some frames, then the battle scene
/// as the play button loads it.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Scenes.Install();
        SceneManager.LoadScene(Scenes.First);
        Host.Run(1f);
        GameMannager.LoadSceneWithLoading(Scenes.Battle);
        Host.Run(3f);
        Console.WriteLine("Host.Log received " + Host.Log.Count + " lines.");
        return 0;
    }
}

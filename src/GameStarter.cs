using UnityEngine;

/// <summary>
/// The start of the game, in the first scene.
/// </summary>
public class GameStarter : MonoBehaviour
{
    private void Awake()
    {
        Context.Init();
        Analytics.LogAppOpen();
        StartCoroutine(MoreGameContext.LoadJSON());
    }
}

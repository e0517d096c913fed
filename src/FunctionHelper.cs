/*
 * Sends a message to the Unity console through Debug.Log.
 */
using UnityEngine;

public class FunctionHelper
{
    public static void ShowDebug(string message)
    {
        Debug.Log(message);
    }
}

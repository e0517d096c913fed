using UnityEngine;

public static class ObjectPoolExtensions
{
    /// <summary>
    /// Gives the object back to its pool: it is deactivated and can be enabled again for reuse.
    /// </summary>
    public static void Recycle(this GameObject obj)
    {
        obj.SetActive(false);
    }
}

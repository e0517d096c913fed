/*
 * Each time the object is enabled, it schedules its own return to the object pool after time
 * seconds.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour {

    [SerializeField]private float time;

    private void OnEnable()
    {
        Invoke("Off", time);
    }

    private void Off()
    {
        ObjectPoolExtensions.Recycle(gameObject);
    }
}

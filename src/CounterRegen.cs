using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Counts whole spans of real time since the time stored under its key (UTC ticks in
/// PlayerPrefs), so time spent outside the game counts too, and calls back with the count.
/// </summary>
public class CounterRegen : MonoBehaviour
{
    string key;
    TimeSpan span;
    Constant.MethodInt onCountDone;

    /// <summary>
    /// Adds the counter as a child object of parent; the first tick starts now when the key has
    /// no stored time.
    /// </summary>
    public static void CreateACounter(string key, TimeSpan span, Constant.MethodInt onCountDone, Transform parent)
    {
        GameObject obj = new GameObject("CounterRegen " + key);
        obj.transform.SetParent(parent, false);
        CounterRegen counter = obj.AddComponent<CounterRegen>();
        counter.key = key;
        counter.span = span;
        counter.onCountDone = onCountDone;
    }

    void Update()
    {
        DateTime now = DateTime.UtcNow;
        if (!PlayerPrefs.HasKey(key))
        {
            SaveTime(now);
            return;
        }
        DateTime last = new DateTime(long.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture), DateTimeKind.Utc);
        long count = (now - last).Ticks / span.Ticks;
        if (count > 0)
        {
            // The stored time moves on by whole spans only, so the part of a span already waited
            // is kept for the next tick.
            SaveTime(last.AddTicks(count * span.Ticks));
            onCountDone((int)count);
        }
    }

    void SaveTime(DateTime time)
    {
        PlayerPrefs.SetString(key, time.Ticks.ToString(CultureInfo.InvariantCulture));
    }
}

/*
 * Holds the int callback type that CounterRegen calls with counts.
 */
using UnityEngine;

public class Constant
{
    public delegate void MethodInt(int value);
}

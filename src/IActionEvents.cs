/*
 * Abstract base component whose subclasses each implement one argument-free FireEvent method.
 */
using UnityEngine;

public abstract class IActionEvents : MonoBehaviour
{
    public abstract void FireEvent();
}

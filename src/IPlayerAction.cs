/*
 * Abstract component contract with begin, end and perform steps, plus a nested
 * INTERVAL-or-CONTINUOUS ActionType.
 */
using UnityEngine;

public abstract class IPlayerAction : MonoBehaviour
{
    public abstract void BeginAction();
    
    public abstract void EndAction();
    
    public abstract void PerformAction();
    
    public enum ActionType
    {
        INTERVAL,
        CONTINUOUS
    }
}

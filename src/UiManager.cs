/*
 * Singleton set in Awake, where a later Awake overwrites Instance; exposes the in-game canvas.
 */
using UnityEngine;

public class UiManager : MonoBehaviour
{
    public static UiManager Instance;

    public InGameCanvas InGameCanvas;

    private void Awake()
    {
        Instance = this;
    }
}

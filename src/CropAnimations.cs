using UnityEngine;

/// <summary>
/// Sits on the player; crops handed out by a stall fly to its transform.
/// </summary>
public class CropAnimations : MonoBehaviour
{
    public static CropAnimations Instance;

    private void Awake()
    {
        Instance = this;
    }
}

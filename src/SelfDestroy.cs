using UnityEngine;

/// <summary>
/// Destroys its GameObject m_Delay seconds after it starts.
/// </summary>
public class SelfDestroy : MonoBehaviour
{
    [SerializeField] private float m_Delay = 1f;

    private void Start()
    {
        Destroy(gameObject, m_Delay);
    }
}

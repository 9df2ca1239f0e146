using UnityEngine;

public class Billboard : MonoBehaviour
{
	private void Start()
	{

	}

	/// <summary>
	/// LateUpdate runs after every Update, so this frame's movement is already applied.
	/// </summary>
	private void LateUpdate()
	{

	}

	private Transform m_CamTarget;
}

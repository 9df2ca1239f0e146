/*
 * Copies the main camera's forward direction onto the object in LateUpdate, after movement has
 * run.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
	private void Start()
	{
		m_CamTarget = Camera.main.transform;
	}

	private void LateUpdate()
	{
		transform.forward = m_CamTarget.forward;
	}

	private Transform m_CamTarget;
}

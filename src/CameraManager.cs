/*
 * Keeps Cinemachine virtual cameras keyed by the Cameras enum and switches which one is active.
 * Awake builds the map and takes both the current and default config from the saved camera. Start
 * points every camera's Follow and LookAt at the player. A permanent switch replaces the default,
 * while a temporary switch activates another camera and, for a non-negative delay, a coroutine
 * hands back to the default captured at call time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	[System.Serializable]
	public class Config
	{
		public Cinemachine.CinemachineVirtualCamera VCam;
		public Cameras Camera;
	}

	
	public static CameraManager Instance;
	public Camera MainCamera;
	[SerializeField] private List<Config> m_Configs;
	/// <summary>
	/// This map is built in Awake. Two configs with the same Camera value make Dictionary.Add
	/// throw.
	/// </summary>
	private Dictionary<Cameras, Config> m_CameraToConfigDict;

	/// <summary>
	/// The default is where temporary switches return, and the current config is the camera that is
	/// active now.
	/// </summary>
	private Config m_DefaultCameraConfig;
	private Config m_CurrentCameraConfig;
	
	private void Awake()
	{
		Instance = this;
		
		m_CameraToConfigDict = new Dictionary<Cameras, Config>();
		foreach ( Config config in m_Configs )
		{
			m_CameraToConfigDict.Add( config.Camera, config );
			// If no config matches the saved camera, both fields stay null.
			if ( PlayerDataManager.CurrentCamera == config.Camera )
			{
				m_CurrentCameraConfig = config;
				m_DefaultCameraConfig = config;
			}
		}
	}

	private void Start()
	{
		foreach ( Config config in m_Configs )
		{
			if ( config.VCam == null )
				continue;
			
			config.VCam.Follow = PlayerController.Instance.transform;
			config.VCam.LookAt = PlayerController.Instance.transform;
		}
	}

	public void SwitchCameraPermanent( Cameras camera )
	{
		// A hand-back still waiting from a temporary switch would undo this one.
		StopAllCoroutines();
		// The default is turned off as well as the current camera, because the two differ after a
		// temporary switch.
		m_DefaultCameraConfig.VCam.gameObject.SetActive( false );
		
		m_CurrentCameraConfig.VCam.gameObject.SetActive( false );
		m_CurrentCameraConfig = m_CameraToConfigDict[ camera ];
		m_CurrentCameraConfig.VCam.gameObject.SetActive( true );
		
		// Later temporary switches return to this camera.
		m_DefaultCameraConfig = m_CameraToConfigDict[ camera ];
	}

	public void SwitchCameraTemporary( Cameras camera, float switchBackAfter )
	{
		m_CurrentCameraConfig.VCam.gameObject.SetActive( false );
		m_CurrentCameraConfig = m_CameraToConfigDict[ camera ];
		m_CurrentCameraConfig.VCam.gameObject.SetActive( true );
		
		// A negative delay starts no coroutine, so the camera stays until another switch. Each
		// call starts its own coroutine, so an earlier one can hand back first.
		if ( switchBackAfter >= 0f )
			StartCoroutine( _SwitchCameraAfter( m_DefaultCameraConfig, switchBackAfter ) );
		
	}

	/// <summary>
	/// The target is captured when the coroutine starts. A permanent switch made during the wait
	/// stops it.
	/// </summary>
	private IEnumerator _SwitchCameraAfter( Config targetConfig, float time )
	{
		yield return new WaitForSeconds( time );
		m_CurrentCameraConfig.VCam.gameObject.SetActive( false );
		m_CurrentCameraConfig = targetConfig;
		m_CurrentCameraConfig.VCam.gameObject.SetActive( true );
	}
}

/*
 * A singleton that plays Nice Vibrations haptics when the user's vibration preference allows. It
 * also keeps a counter that Update sets back to 0 each time its countdown timer reaches 0.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public class HapticManager : MonoBehaviour
{
	public static HapticManager Instance;
	
	private float m_MaxWaitTime;
	private float m_HapticTimer;
	private int m_HapticCount;
	
	
	private void Awake()
	{
		Instance = this;
		
		m_HapticTimer = m_MaxWaitTime;
	}

	private void Update()
	{
		m_HapticTimer -= Time.deltaTime;
		if ( m_HapticTimer <= 0f )
		{
			m_HapticCount = 0;
			m_HapticTimer = m_MaxWaitTime;
		}
	}

	private void PlayOneHaptic()
	{
		MMVibrationManager.ContinuousHaptic( 2f, 0, 1000 );
	}

	public void PlayHaptic( HapticTypes type )
	{
		if ( PlayerDataManager.UserPreferences.IsVibration == false )
			return;
			
		MMVibrationManager.Haptic( type );
	}

	public void AddToContinuousHapticCount()
	{
		m_HapticCount++;
	}
}

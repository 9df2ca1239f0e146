/*
 * Sets up the app's screen and frame rate on Awake. It initialises the database, currency and
 * upgrade managers right away when the init-on-awake flag is set, or later when another caller
 * runs Init.
 */
using UnityEngine;

public class GameSDK : SingletonInstance<GameSDK>
{
	[SerializeField] bool m_InitOnAwake;

	[SerializeField] CurrencyManager m_CurrencyManager;

	[SerializeField] UpgradeManager m_UpgradeManager;

	[SerializeField] DBManager m_DBManager;

	//* PROPERTIES

	public CurrencyManager CurrencyManager => m_CurrencyManager;

	public UpgradeManager UpgradeManager => m_UpgradeManager;

	public DBManager DBManager => m_DBManager;

	protected override void Awake ()
	{
		base.Awake ();

		Screen.orientation = ScreenOrientation.Portrait;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft      = false;
		Screen.autorotateToLandscapeRight     = false;
		Screen.sleepTimeout                   = SleepTimeout.NeverSleep;
		Application.targetFrameRate           = 60;

		// With the flag off, the managers stay uninitialised until Init is called.
		if (m_InitOnAwake)
			Init ();
	}

	/// <summary>
	/// The database comes first: the managers after it read their saves through it.
	/// </summary>
	public void Init ()
	{
		m_DBManager.Init ();
		m_CurrencyManager.Init ();
		m_UpgradeManager.Init ();
	}
}

using UnityEngine;

/// <summary>
/// Zone that opens its configured upgrade panel on entry and closes it on exit.
/// </summary>
public class UpgradeZone : IZone
{
	[SerializeField] GameObject m_Vcam;
	[SerializeField] UpgradeManager.PanelType m_PanelType;
	UpgradeManager m_UpgradeManager;

	void Start ()
	{
		m_UpgradeManager = FindObjectOfType<UpgradeManager> ();
	}

	public override void BeginZoneInteraction ()
	{
		m_UpgradeManager.OpenPanel (m_PanelType, OnCompletePanelActions);
	}

	public override void EndZoneInteraction ()
	{
		// The statistic panel closes after the main panel, through its own delayed call.
		m_UpgradeManager.ClosePanel ();
		m_UpgradeManager.CloseStatisticPanelWithDelay ();
	}
}

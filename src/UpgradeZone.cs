/*
 * Shows the upgrade popup for its panel type, passing its camera object, when the zone interaction
 * begins, and hides that popup when it ends.
 */
using UnityEngine;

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
		m_UpgradeManager.ShowPopup (m_PanelType, m_Vcam);
	}

	public override void EndZoneInteraction ()
	{
		m_UpgradeManager.HidePopup (m_PanelType);
	}
}

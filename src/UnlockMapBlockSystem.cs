using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Drains coins into a block's price at one step per m_TimeInterval and keeps the remaining price
/// in the save.
/// </summary>
public class UnlockMapBlockSystem : MonoBehaviour
{
	[SerializeField] private BaseMapBlock m_BaseMap;
	[SerializeField] private int m_BaseCost;
	[SerializeField] private TMP_Text m_CostText;
	[SerializeField] private GameObject m_NotEnoughCoinsPanel;
	private int m_TotalCost;
	private int m_CostReducer;

	private float coinReductionTimer;
	[SerializeField] private float m_TimeInterval;
	private bool m_StartCoinReduction;

	private void Start()
	{
		m_TotalCost = m_BaseCost;

		// A fresh save in the INITIAL state unlocks this block immediately.
		if (!PlayerDataManager.PlayerData.UnlockedMapBlocks.Contains(m_BaseMap.UniqueId()) &&
		    PlayerDataManager.PlayerData.CurrentMapState == PlayerData.MapState.INITIAL)
			PlayerDataManager.PlayerData.UnlockedMapBlocks.Add(m_BaseMap.UniqueId());
		
		if (PlayerDataManager.PlayerData.UnlockedMapBlocks.Contains(m_BaseMap.UniqueId()))
		{
			// For unlocked blocks what was paid, the base cost less the stored remainder, or else the
			// base cost, is subtracted. Either way a paid block gives 0.
			m_CostReducer = PlayerDataManager.PlayerData.UnlockableBlocksCost.ContainsKey(m_BaseMap.UniqueId())
				                ? m_BaseCost - PlayerDataManager.PlayerData.UnlockableBlocksCost[m_BaseMap.UniqueId()]
				                : m_BaseCost;
			
			m_BaseMap.Unlock();				
		}
		// A locked block subtracts what was already paid, so it starts from the price still left.
		else if (PlayerDataManager.PlayerData.UnlockableBlocksCost.ContainsKey(m_BaseMap.UniqueId()))
			m_CostReducer = m_BaseCost - PlayerDataManager.PlayerData.UnlockableBlocksCost[m_BaseMap.UniqueId()];
		
		m_TotalCost -= m_CostReducer;
		m_CostText.text = m_TotalCost.ToString();
		
		StopCoinReduction();
	}

	private void Update()
	{
		if(!m_StartCoinReduction) return;
		// The step is 5 with CoinVacuum, or what is left of the price if less, otherwise 1. When
		// the balance is below the step, nothing is paid and the timer still resets.
		if(m_TotalCost>0)
		{
			coinReductionTimer += Time.deltaTime;
			if (!(coinReductionTimer >= m_TimeInterval)) return;
			if (PlayerDataManager.PlayerData.UnlockedOtherItems.Contains("CoinVacuum"))
			{
				int step = Mathf.Min(5, m_TotalCost);
				if(PlayerDataManager.Currency>=step)
				{
					PlayerDataManager.Currency -= step;
					m_TotalCost -= step;
				}
			}
			else
			{
				if (PlayerDataManager.Currency >= 1)
				{
					PlayerDataManager.Currency -= 1;
					m_TotalCost -= 1;
				}
			}

			// Clamped, so the price shown never goes below 0.
			if (m_TotalCost <= 0) m_TotalCost = 0;
			coinReductionTimer = 0f;
                
			m_CostText.text = $"{m_TotalCost}";
		}
		else
		{
			// Reduction stops here, so the block unlocks once.
			PlayerDataManager.PlayerData.UnlockableBlocksCost.Remove(m_BaseMap.UniqueId());
			m_StartCoinReduction = false;
			m_BaseMap.Unlock();
		}
		 
		// Saves every frame while reduction is active, even between steps.
		PlayerDataManager.SavePlayerData();
	}

	public void StartCoinReduction()
	{
		// An empty or negative balance never starts the drain.
		if(PlayerDataManager.Currency<=0) return;
		m_StartCoinReduction = true;
	}

	public void StopCoinReduction()
	{
		m_StartCoinReduction = false;
		// Saves the remaining price. It is also written once on Start.
		PlayerDataManager.PlayerData.UnlockableBlocksCost[m_BaseMap.UniqueId()] = m_TotalCost;
		PlayerDataManager.SavePlayerData();
		m_CostText.text = $"{m_TotalCost}";
	}

	public void ShowNotEnoughCoinsPanel()
	{
		m_NotEnoughCoinsPanel.SetActive(true);
	}
}

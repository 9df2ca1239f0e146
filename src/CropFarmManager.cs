/*
 * Coordinates a set of crops. While enabled it listens to each crop's chop and fully-grown events,
 * and it restarts a chopped crop through a coroutine after that crop's own regrowth time. It also
 * tracks whether every crop is grown, and at Start it initializes the crops and shows the static
 * or dynamic farm object based on that flag.
 */
using System.Collections;
using UnityEngine;

public class CropFarmManager : MonoBehaviour
{
	[SerializeField] private GameObject m_StaticFarm;
	[SerializeField] private GameObject m_DynamicFarm;
	[SerializeField] private ICrop[] m_CropsList;

	private bool m_AreAllCropsActive;

	private void OnEnable()
	{
		foreach (var crop in m_CropsList)
		{
			crop.OnCropChoppedOff += CropFarmManager_OnCropChoppedOff;
			crop.OnFullyGrown += CheckIfAllCropsAreGrown;
		}
	}

	private void OnDisable()
	{
		foreach (var crop in m_CropsList)
		{
			crop.OnCropChoppedOff -= CropFarmManager_OnCropChoppedOff;
			crop.OnFullyGrown -= CheckIfAllCropsAreGrown;
		}
	}

	private void CropFarmManager_OnCropChoppedOff(ICrop crop)
	{
		if (crop != null)
		{
			StartCoroutine(EnableCropAfter(crop));
		}
	}

	IEnumerator EnableCropAfter(ICrop crop)
	{
		yield return new WaitForSeconds(crop.RegrowthTime());
		crop.EnableRegrowth();
	}

	private void Start()
	{
		foreach (var crop in m_CropsList)
		{
			crop.InitializeCrop();
		}

		m_StaticFarm.SetActive(!m_AreAllCropsActive);
		m_DynamicFarm.SetActive(m_AreAllCropsActive);
	}

	private void Update()
	{
	}

	private void CheckIfAllCropsAreGrown()
	{
		m_AreAllCropsActive = true;
		foreach (var crop in m_CropsList)
		{
			// Null entries are skipped, so an empty or all-null list counts as all grown.
			if (crop != null && crop.GetCurrentCropState() != ICrop.CropState.GROWN)
			{
				m_AreAllCropsActive = false;
				break;
			}
		}
	}
}

/*
 * Drives a corn crop's visuals from its crop state. The STUB state shrinks the branch and every
 * attached corn to zero scale, and REGROWING grows them back with DOTween tweens. Regrowth runs in
 * two stages: first the branch alone grows over the regrowth time, then, when that tween
 * completes, the branch and each non-null corn scale to full size over one second.
 */
using DG.Tweening;
using UnityEngine;

public class CornCrop : ICrop
{
	[SerializeField] private float m_RegrowthTime;
	[SerializeField] private Currencies m_Currency;
	[SerializeField] private ParticleSystem m_ChoppedOffVFX;
	[Header("CROP VISUAL ELEMENTS")]
	[SerializeField] private Transform m_Branch;
	[SerializeField] private Transform[] m_AttachedCorns;
	[SerializeField] private Vector3 m_BranchFullGrownScale;
	[SerializeField] private Vector3 m_AttachedCornFullGrownScale;

	public override Currencies CropCurrency()
	{
		return m_Currency;
	}

	public override float RegrowthTime()
	{
		return m_RegrowthTime;
	}

	public override void ChoppedOff()
	{
		PlayChoppedVFX();
	}

	public override void PlayChoppedVFX()
	{
		m_ChoppedOffVFX.Play();
	}

	/// <summary>
	/// States other than STUB and REGROWING leave the current scales untouched.
	/// </summary>
	protected override void OnStateChange()
	{
		switch (m_CurrentCropState)
		{
			case CropState.STUB:
				DisableVisualCrop();
				break;
			case CropState.REGROWING:
				AnimateCropIn();
				break;
		}
	}

	private void DisableVisualCrop()
	{
		if (m_Branch != null)
		{
			m_Branch.transform.localScale = Vector3.zero;
		}

		for (int i = 0; i < m_AttachedCorns.Length; i++)
		{
			if (m_AttachedCorns[i] != null) { m_AttachedCorns[i].transform.localScale = Vector3.zero; }
		}
	}

	private void AnimateCropIn()
	{
		m_Branch.transform.localScale = Vector3.zero;
		for (int i = 0; i < m_AttachedCorns.Length; i++)
		{
			if (m_AttachedCorns[i] != null) { m_AttachedCorns[i].transform.localScale = Vector3.zero; }
		}
		// Only the branch grows during this tween and the corns stay at zero until it completes.
		// For example, a regrowth time of 5 gives 5 seconds of branch growth, then 1 second for
		// the corns.
		m_Branch.DOScale(m_BranchFullGrownScale, m_RegrowthTime).OnComplete(() => { OnFullyGrown(); });
	}

	private void OnFullyGrown()
	{
		EnableFullCrop();
	}

	private void EnableFullCrop()
	{
		Transform currentElem = m_Branch;
		currentElem.DOScale(m_BranchFullGrownScale, 1);
		for (int i = 0; i < m_AttachedCorns.Length; i++)
		{
			if (m_AttachedCorns[i] != null)
			{
				currentElem = m_AttachedCorns[i];
				currentElem.DOScale(m_AttachedCornFullGrownScale, 1);
			}
		}
	}
}

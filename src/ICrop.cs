using UnityEngine;

/// <summary>
/// Base for a crop in a field: grown crops can be chopped off for their food currency and grow back
/// after their regrowth time.
/// </summary>
public abstract class ICrop : MonoBehaviour
{
    public enum CropState
    {
        STUB,
        REGROWING,
        GROWN
    }

    public delegate void OnCropChoppedOffDelegate(ICrop crop);
    public delegate void OnFullyGrownDelegate();

    public OnCropChoppedOffDelegate OnCropChoppedOff;
    public OnFullyGrownDelegate OnFullyGrown;

    protected CropState m_CurrentCropState;

    public abstract Currencies CropCurrency();
    public abstract float RegrowthTime();
    public abstract void ChoppedOff();
    public abstract void PlayChoppedVFX();

    protected virtual void OnStateChange() { }

    public void ChangeState(CropState newState)
    {
        m_CurrentCropState = newState;
        OnStateChange();
    }

    public CropState GetCurrentCropState()
    {
        return m_CurrentCropState;
    }

    public void InitializeCrop()
    {
        ChangeState(CropState.GROWN);
    }

    public void DropCrop()
    {
        // Only a grown crop yields food; a stub or a regrowing crop is left alone.
        if (m_CurrentCropState != CropState.GROWN)
            return;

        ChoppedOff();
        ChangeState(CropState.STUB);
        OnCropChoppedOff?.Invoke(this);
        GameSDK.Instance.CurrencyManager.IncrementCurrencyCountBy(CropCurrency(), 1);
    }

    public void EnableRegrowth()
    {
        ChangeState(CropState.REGROWING);
        Invoke(nameof(CompleteRegrowth), RegrowthTime());
    }

    private void CompleteRegrowth()
    {
        ChangeState(CropState.GROWN);
        OnFullyGrown?.Invoke();
    }
}

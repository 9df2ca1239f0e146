/*
 * Counts every IMapBlock in the scene, inactive ones included, and sets the fill to the unlocked
 * share; with no blocks the bar is empty.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level's progress as the share of map blocks unlocked.
/// </summary>
public class ProgressBarManager : MonoBehaviour
{
    [SerializeField] private Image m_ProgressFill;

    public void CalculateAndSetProgress()
    {
        IMapBlock[] mapBlocks = FindObjectsByType<IMapBlock>(FindObjectsInactive.Include, FindObjectsSortMode.None);
        int unlockedBlocks = 0;
        foreach (IMapBlock mapBlock in mapBlocks)
        {
            if (mapBlock.CurrentStateOfMapBlock() == IMapBlock.MapState.UNLOCKED)
                unlockedBlocks++;
        }

        // For example, three of four blocks unlocked gives a fill of 0.75.
        m_ProgressFill.fillAmount = mapBlocks.Length == 0 ? 0f : (float) unlockedBlocks / mapBlocks.Length;
    }
}

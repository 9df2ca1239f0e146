/*
 * Waits 0.7 seconds, then writes fixed skin, hair and jacket ids, two map utilities and both
 * tutorial flags into the player data and saves them.
 */
using UnityEngine;

public class INIT : MonoBehaviour
{
    private void Start()
    {
        // DelayedCall runs once, 0.7 seconds after Start.
        Invoke( nameof( DelayedCall ), 0.7f );
    }

    private void DelayedCall()
    {
        PlayerDataManager.PlayerData.SelectedBottleSkin = "b000";
        PlayerDataManager.PlayerData.BraceletSkinIsBought = true;
        PlayerDataManager.PlayerData.PurchasedMapUtilities.Add( "locker" );
        PlayerDataManager.PlayerData.PurchasedMapUtilities.Add( "desk" );
        
        PlayerDataManager.PlayerData.PlayerHair = "c001";
        PlayerDataManager.PlayerData.PlayerJacketSkin = "c001";

        PlayerDataManager.PlayerData.MeetsTutorialRequirements = true;
        PlayerDataManager.PlayerData.MeetsStreakTutorialRequirements = true;
        
        PlayerDataManager.SavePlayerData();
    }
}

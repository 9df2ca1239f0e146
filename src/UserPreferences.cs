/*
 * Serializable settings saved inside PlayerData; vibration starts switched on.
 */
using System;

[Serializable]
public class UserPreferences
{
    public bool IsVibration = true;
}

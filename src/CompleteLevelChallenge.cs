using UnityEngine;

/// <summary>
/// Counts the level's challenge objectives, per type, in the save.
/// </summary>
public static class CompleteLevelChallenge
{
    public const string KEY_PREFIX_CHALLENGE_OBJECTIVES = "KEY_PREFIX_CHALLENGE_OBJECTIVES_";

    public static void LevelChallengeObjectiveReceived(ChallengeTypes challengeType)
    {
        string key = KEY_PREFIX_CHALLENGE_OBJECTIVES + challengeType.ToString();
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
    }
}

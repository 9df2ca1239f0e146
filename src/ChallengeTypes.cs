/// <summary>
/// Challenge kinds; each name is appended to the saved objective-counter key.
/// </summary>
public enum ChallengeTypes
{
        CropsDelivered
}

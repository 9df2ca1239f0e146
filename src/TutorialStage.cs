/// <summary>
/// Tutorial stage values CHOP_COMPLETE and POOP_STACKED, numbered 0 and 1.
/// </summary>
public enum TutorialStage
{
        CHOP_COMPLETE,
        POOP_STACKED
}

using System;

public static class Constants
{
    public const float SLIDER_CHANGE_TIME = 0.5f;

    /// <summary>
    /// Progression timers count one TIMER_UPDATE_RATE a frame, so TIMER_TICKRATE of them make a
    /// second at 60 frames a second.
    /// </summary>
    public const float TIMER_TICKRATE = 60f;

    public const float TIMER_UPDATE_RATE = 1f;

    /// <summary>
    /// Sound ids of AudioManager's configs.
    /// </summary>
    public const int SFX_COIN_COLLECT = 1;

    public const int SFX_ATTACK = 2;

    public static readonly Currencies[] CURRENCIES_LIST = (Currencies[]) Enum.GetValues(typeof(Currencies));
}

using System;

public static class Constants
{
    public const float SLIDER_CHANGE_TIME = 0.5f;

    /// <summary>
    /// Progression timers count TIMER_TICKRATE steps of TIMER_UPDATE_RATE a second, one a frame at
    /// 60 frames a second.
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

/// <summary>
/// Two particle effect keys, coin pickup and confetti, with COIN_PICKUP as default.
/// </summary>
public enum Particles
{
        COIN_PICKUP,
        CONFETTI
}

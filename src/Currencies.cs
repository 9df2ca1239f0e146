/// <summary>
/// Coins plus seven food kinds, with COINS as the zero default value.
/// </summary>
public enum Currencies
{
        COINS,
        FOOD_CORN,
        FOOD_GRASS,
        FOOD_BROCOLLI,
        FOOD_TURNIP,
        FOOD_WATERMELON,
        FOOD_APPLES,
        FOOD_BABY
}

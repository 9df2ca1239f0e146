/// <summary>
/// Droppings are typed by the food they came from, in the order of the food currencies: FOOD_CORN
/// gives Type1, FOOD_GRASS Type2, and so on.
/// </summary>
public enum PoopType
{
        Type1,
        Type2,
        Type3,
        Type4,
        Type5,
        Type6,
        Type7,
        Type8,
        Type9,
        Type10
}

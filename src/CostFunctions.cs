/*
 * Price formulas for upgrades: base times level raised to the growth power, or base plus level
 * times growth.
 */
using UnityEngine;

public static class CostFunctions
{
    public static float ExponentialCost(int baseCost, int currentLevel, float growth)
    {
        return baseCost * Mathf.Pow(currentLevel, growth);
    } 

    public static float LinearCost(int baseCost, int currentLevel, int growth)
    {
        return baseCost + (currentLevel * growth);
    }
}

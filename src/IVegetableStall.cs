/*
 * Base for stall zones; each subclass reports its currency.
 */
using UnityEngine;
using TMPro;

public abstract class IVegetableStall : IZone
{
    public abstract Currencies GetCurrencyType();
}

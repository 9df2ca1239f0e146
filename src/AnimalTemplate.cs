/*
 * Editor-creatable asset that holds one animal reference and one dropping (IPoop) reference.
 */
using UnityEngine;

[CreateAssetMenu]
public class AnimalTemplate : ScriptableObject
{
    public IAnimals Animal;
    
    public IPoop AnimalPoop;
}

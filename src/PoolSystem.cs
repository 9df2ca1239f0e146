using UnityEngine;

public static class PoolSystem
{
    /// <summary>
    /// Takes a used object out of the world, to be reused.
    /// </summary>
    public static void SetObject(GameObject pooledObject)
    {
        pooledObject.SetActive(false);
    }
}

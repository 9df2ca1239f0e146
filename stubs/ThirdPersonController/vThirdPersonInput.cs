// Stand-in for the third-person controller asset's vThirdPersonInput: the singleton and its currency-adding flag.
using UnityEngine;

public class vThirdPersonInput : MonoBehaviour
{
    public static vThirdPersonInput Instance;
    public bool currencyAddingInProgress;
}

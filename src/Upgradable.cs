/// <summary>
/// Nine upgrade targets: the vehicle, two helpers and six farm animal types.
/// </summary>
public enum Upgradable
{
        VEHICLE,
        HELPER_1,
        HELPER_2,
        FARM_CHICKEN,
        FARM_COW,
        FARM_ZEBRA,
        FARM_DONKEY,
        FARM_HIPPO,
        FARM_ELEPHANT
}

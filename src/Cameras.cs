/// <summary>
/// Identifies eleven cameras: a default view, the upgrade area, stall unlocks, per-animal views and
/// availability views.
/// </summary>
public enum Cameras
{
        DefaultCamera,
        UpgradeAreaCamera,
        CornStallUnlockedCamera,
        GrassStalUnlockedCamera,
        ChickenCamera,
        CowCamera,
        DonkeyCamera,
        ZebraCamera,
        DonkeyAvailableCamera,
        HippoAvailableCamera,
        ElephantAvailableCamera
}

// Stand-in for the third-person controller asset's vThirdPersonCamera: the singleton and its switch behaviour's wait.
using UnityEngine;

public class vThirdPersonCamera : MonoBehaviour
{
    public static vThirdPersonCamera instance;
    public vCameraSwitchBehaviour switchBehaviour = new vCameraSwitchBehaviour();
}

public class vCameraSwitchBehaviour
{
    public float waitingSeconds;

    public void StartWaiting(float seconds) => waitingSeconds = seconds;
}

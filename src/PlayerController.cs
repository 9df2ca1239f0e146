using UnityEngine;

/// <summary>
/// Scene-wide player that links movement, the current action, the animator and the carried stack.
/// </summary>
public class PlayerController : IdleArcadePlayer
{
    public enum PlayerActionType
    {
        CHOPPING
    }

    public Animator PlayerAnimator
    {
        get { return m_PlayerAnimator; }
    }

    public FertiliserStackManager FertiliserStackManager
    {
        get { return m_FertiliserStackManager; }
    }

    public static PlayerController Instance;

    [SerializeField]
    private FertiliserStackManager m_FertiliserStackManager = null;

    [SerializeField]
    private Animator m_PlayerAnimator = null;


    [Header("Player actions")]
    [SerializeField]
    private IPlayerAction m_ChoppingPlayerAction = null;

    private ProgressionTracker m_ProgressionTracker;

    private IPlayerAction m_CurrentAction;

    private bool m_IsTouching = false;

    public bool CanMove = false;

    private void Awake()
    {
        // Only the first instance is kept as Instance; a later one leaves the static reference
        // unchanged.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        // Start relies on ProgressionManager and GameManager having their instances set during
        // Awake.
        m_MovementHandler = GetComponent<MovementHandler>();

        m_MovementHandler.m_MoveSpeed = ProgressionManager.Instance.GetValueForKey(ProgressionManager.KEY_PLAYER_MOVE_SPEED);

        m_IdleAnimationController.StartIdleAnimation();

        m_ProgressionTracker = GameManager.Instance.ProgressionTracker;

        // Later progression updates replace the move speed outright rather than adding the delta.
        m_ProgressionTracker.m_OnUpdatePlayerMoveSpeedDelegate += UpdatePlayerMoveSpeedBy;
    }

    private void Update()
    {
        // Speed is set from the agent's current velocity, so it follows what the agent already
        // does instead of the joystick.
        m_Agent.speed = m_MovementHandler.MovementMagnitude();
     }

    public void UpdatePlayerMoveSpeedBy(float delta)
    {
        m_MovementHandler.m_MoveSpeed = delta;
    }

    private void InputCheck()
    {
    }

    private void MovePlayerAround()
    {
        if (m_MovementHandler.InputDirection() != Vector3.zero)
        {
            m_IdleAnimationController.StartMoveAnimation();

            // Stacked items' agents are only switched on while a stack exists and input is
            // non-zero.
            if (m_FertiliserStackManager.StackSoilHeapCounter > 0)
            {
                if (m_FertiliserStackManager.ActiveStackSoilHeap.Count > 0)
                {
                    for (int i = 0; i < m_FertiliserStackManager.ActiveStackSoilHeap.Count; i++)
                    {
                        m_FertiliserStackManager.ActiveStackSoilHeap[i].m_Agent.enabled = true;
                    }
                }
            }
        }
        else
        {
            SetPlayerIdle();
            EndPlayerAction();
        }
    }

    private void StopPlayerMovement()
    {
        // Tests PoopStackCounter here, while MovePlayerAround tests StackSoilHeapCounter before
        // acting on the same list.
        if (m_FertiliserStackManager.PoopStackCounter > 0)
        {
            if (m_FertiliserStackManager.ActiveStackSoilHeap.Count > 0)
            {
                for (int i = 0; i < m_FertiliserStackManager.ActiveStackSoilHeap.Count; i++)
                {
                    m_FertiliserStackManager.ActiveStackSoilHeap[i].m_Agent.enabled = false;
                }
            }
        }
    }

    public void StartPlayerAction(PlayerActionType playerActionType)
    {
        switch (playerActionType)
        {
            case PlayerActionType.CHOPPING:
                m_CurrentAction = m_ChoppingPlayerAction;
                break;
        }

        // Throws if an unlisted action type leaves m_CurrentAction null.
        m_CurrentAction.PerformAction();
    }

    public void StopPlayerAction()
    {
        // Uses the same animator parameter name as the chopping action's default, so both stop one
        // state.
        m_PlayerAnimator.SetBool("m_ActionState", false);
        m_ChoppingPlayerAction.gameObject.SetActive(false);
    }
}

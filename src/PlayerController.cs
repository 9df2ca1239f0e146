/*
 * Drives the player each frame. Update reads the joystick, then either moves the player through
 * the NavMeshAgent or idles it, and then performs the current action. Start takes the move speed
 * from GlobalManager and the upgrade manager and subscribes to later speed changes. The stack
 * manager halts the player by setting CanMove to false; a fresh touch allows movement again.
 * StartPlayerAction chooses the action and StopPlayerAction clears it.
 */
using UnityEngine;
using UnityEngine.AI;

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

    [SerializeField]
    private NavMeshAgent m_Agent = null;

    [SerializeField]
    private IdleAnimationController m_IdleAnimationController = null;

    /// <summary>
    /// The body the first carried dropping is jointed to.
    /// </summary>
    public Rigidbody m_CentreOfMassRB;


    [Header("Player actions")]
    [SerializeField]
    private IPlayerAction m_ChoppingPlayerAction = null;

    private ProgressionTracker m_ProgressionTracker;

    private IPlayerAction m_CurrentAction;

    private bool m_IsTouching = false;

    private bool m_IsMoving = false;

    public bool CanMove = false;

    private void Awake()
    {
        // A later copy leaves Instance pointing at the first one.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        // Start relies on GlobalManager and ProgresionUpgradesManager having their instances set
        // during Awake.
        m_MovementHandler = GetComponent<MovementHandler>();

        // Base speed plus the upgrade delta: for example, 5 + 1.5 gives 6.5 units per second.
        m_MovementHandler.m_MoveSpeed = GlobalManager.Instance.baseSprintSpeed + ProgresionUpgradesManager.Instance.GetRunningSpeedDelta();

        m_IdleAnimationController.StartIdleAnimation();

        m_ProgressionTracker = ProgresionUpgradesManager.Instance.ProgressionTracker;

        // Later updates replace m_MoveSpeed outright rather than adding to it.
        m_ProgressionTracker.m_OnUpdatePlayerMoveSpeedDelegate += UpdatePlayerMoveSpeedBy;
    }

    private void Update()
    {
        InputCheck();

        // The current action is performed every frame; it decides itself how often it fires.
        if (m_CurrentAction != null)
        {
            m_CurrentAction.PerformAction();
        }

        m_Agent.speed = m_MovementHandler.MovementMagnitude();
     }

    public void UpdatePlayerMoveSpeedBy(float moveSpeed)
    {
        m_MovementHandler.m_MoveSpeed = moveSpeed;
    }

    private void InputCheck()
    {
        // "Touching" here means a non-zero joystick direction, not a raw screen touch.
        bool isTouching = m_MovementHandler.InputDirection() != Vector3.zero;

        // A new touch lets the player move again after a full stack stopped it.
        if (isTouching && !m_IsTouching)
        {
            CanMove = true;
        }
        m_IsTouching = isTouching;

        // While CanMove is false the player idles even with the stick held, until the stick is
        // released and pushed again.
        if (CanMove)
        {
            MovePlayerAround();
        }
        else
        {
            SetPlayerIdle();
        }
    }

    private void MovePlayerAround()
    {
        if (m_MovementHandler.InputDirection() != Vector3.zero)
        {
            m_IdleAnimationController.StartMoveAnimation();

            m_MovementHandler.Move();
            // The direction is normalised, so the player moves at m_MoveSpeed whatever the stick's
            // tilt; MovementHandler.Move only turns the player.
            m_Agent.Move(m_MovementHandler.InputDirection().normalized * m_MovementHandler.m_MoveSpeed * Time.deltaTime);

            m_IsMoving = true;
            // This is called on every frame of movement, while StoppedRunning is called once,
            // guarded by m_IsMoving.
            m_ProgressionTracker.StartedRunning();

            if (m_FertiliserStackManager.StackCounter > 0)
            {
                if (m_FertiliserStackManager.m_ActiveStackBag.Count > 0)
                {
                    // The stacked items' NavMeshAgents are switched on while the player moves and
                    // switched off again in StopPlayerMovement.
                    for (int i = 0; i < m_FertiliserStackManager.m_ActiveStackBag.Count; i++)
                    {
                        m_FertiliserStackManager.m_ActiveStackBag[i].m_Agent.enabled = true;
                    }
                }
            }
        }
        else
        {
            SetPlayerIdle();
            // Releasing the stick ends the current action's animation, but m_CurrentAction stays
            // set, so Update keeps calling PerformAction on it.
            EndPlayerAction();
        }
    }

    private void StopPlayerMovement()
    {
        if (m_FertiliserStackManager.StackCounter > 0)
        {
            if (m_FertiliserStackManager.m_ActiveStackBag.Count > 0)
            {
                for (int i = 0; i < m_FertiliserStackManager.m_ActiveStackBag.Count; i++)
                {
                    m_FertiliserStackManager.m_ActiveStackBag[i].m_Agent.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame without input; the running time is saved once, when the player stops.
    /// </summary>
    private void SetPlayerIdle()
    {
        m_IdleAnimationController.StartIdleAnimation();
        StopPlayerMovement();

        if (m_IsMoving)
        {
            m_IsMoving = false;
            m_ProgressionTracker.StoppedRunning();
        }
    }

    private void EndPlayerAction()
    {
        if (m_CurrentAction != null)
        {
            m_CurrentAction.EndAction();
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

        // StopPlayerAction switches the action's object off, so it is switched back on here.
        m_CurrentAction.gameObject.SetActive(true);

        // Performing at once starts the first chop without waiting for Update; the action's
        // interval check keeps the same frame's Update call from firing a second time.
        m_CurrentAction.PerformAction();
    }

    public void StopPlayerAction()
    {
        // The literal matches the chopping action's default animation bool name.
        m_PlayerAnimator.SetBool("m_ActionState", false);
        // The chopping action is switched off whatever action is current; it is the only kind that
        // exists.
        m_ChoppingPlayerAction.gameObject.SetActive(false);
        m_CurrentAction = null;
    }
}

/*
 * Moves a single currency icon along one of four flights, each started by a Setup method that sets
 * a flag and target, then advanced each frame in Update until it ends. World-to-canvas flight
 * places the item at a screen point and glides it to a canvas target. Canvas-out flight throws it
 * with a physics impulse, then adds one coin and deactivates it. World-to-bag flight adds one coin
 * on arrival, and bag-out flight hides the item three seconds after landing. OnEnable clears every
 * flag and counter, so pooled items can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;
using TMPro;
using UnityEngine.AI;
using DG.Tweening;
using System.Linq;
using MoreMountains.NiceVibrations;

public class CurrencyItem : MonoBehaviour
{
    [SerializeField]
    private Rigidbody m_RB;
    private Transform m_Target, m_CanvasTarget;

    private bool m_MoveToCanvas, m_MoveFromCanvas;
    /// <summary>
    /// Progress counters for the canvas flights; canvasDelta is also used by the bag-out flight,
    /// which works because only one flight runs at a time.
    /// </summary>
    private float worldDelta, canvasDelta;
    private Camera cam;

    private bool m_MoveToBag, m_MoveFromBag;
    private AnimationCurve m_BagCurve;
    private float time;
    private Vector3 start;
    /// <summary>
    /// Starts false in SetupCurrenyToBag, so the first bag-flight Update starts the rotation tween
    /// once; later frames skip it.
    /// </summary>
    private bool m_BagAnimationCheck;

    /// <summary>
    /// A reused icon starts with no flight and no progress left over from its last one.
    /// </summary>
    void OnEnable()
    {
        m_MoveToCanvas = m_MoveFromCanvas = m_MoveToBag = m_MoveFromBag = false;
        worldDelta = canvasDelta = time = 0f;
    }

    public void SetupCurrencyToCanvas(Transform startingTransform,Transform endTransform)
    {
        cam = Camera.main;
        // The world position becomes a screen point, so the item starts exactly where the object
        // appears on screen.
        transform.position = cam.WorldToScreenPoint(startingTransform.position);
        transform.localScale = Vector3.zero;
        // Grows from zero to the target's scale plus 0.4 on each axis over 0.3 seconds.
        transform.DOScale(endTransform.GetComponent<RectTransform>().localScale + new Vector3(0.4f, 0.4f, 0.4f),0.3f);

        m_RB.velocity = Vector3.zero;
        // Kinematic with zero velocity, so physics does not move the item while Update sets its
        // position.
        m_RB.isKinematic = true;
        m_MoveToCanvas = true;
        m_CanvasTarget = endTransform;

        startingTransform = null;
        endTransform = null;
    }

    private IEnumerator DisableRigidbody()
    {
        yield return new WaitForSeconds(1.5f);
        m_RB.isKinematic = true;
    }

    public void SetupCurrencyFromCanvas(Transform startingTransform, Transform endTransform)
    {
        cam = Camera.main;

        transform.localScale = endTransform.GetComponent<RectTransform>().localScale + new Vector3(0.4f, 0.4f, 0.4f);

        transform.position = startingTransform.position;

        m_RB.isKinematic = false;
        StartCoroutine(DisableRigidbody());

        m_MoveToCanvas = false;
        m_MoveFromCanvas = true;
        Vector3 direction = Camera.main.transform.forward - (transform.position + new Vector3(0,1,0));

        // The x and z parts are doubled, and y is fixed at 3 to give the throw a steady upward
        // kick.
        direction = new Vector3(direction.x*2, 3, direction.z*2);
        m_RB.AddForce(direction, ForceMode.Impulse);
        m_CanvasTarget = endTransform;
        vThirdPersonCamera.instance.switchBehaviour.StartWaiting(0.5f);
        MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        AudioManager.Instance.PlayAudioById(Constants.SFX_COIN_COLLECT, AudioManager.BUS_SFX);
        startingTransform = null;
        endTransform = null;
    }

   

    public void SetupCurrenyToBag(Transform startingTransform, Transform endTransform,bool bagAnimationCheck)
    {
        cam = Camera.main;
        DisableRB();

        m_MoveToBag = true;
        m_Target = endTransform;

        // Captured once so the bag lerp runs from a fixed start and moves linearly.
        start = transform.localPosition;
        m_BagAnimationCheck = false;

        startingTransform = null;
        endTransform = null;
    }

    private void DisableRB()
    {
        m_RB.isKinematic = true;
    }
    public void SetupCurrencyFromBag(Transform startingTransform, Transform endTransform)
    {
        DisableRB();

        transform.localPosition = startingTransform.localPosition;
        m_MoveFromBag = true;
        m_Target = endTransform;
        // Stays true until the bag-out flight finishes in Update.
        vThirdPersonInput.Instance.currencyAddingInProgress = true;

        startingTransform = null;
        endTransform = null;
    }

    void Update()
    {
        if (m_MoveToCanvas)
        {
            worldDelta += Time.deltaTime;
            // Lerping from the current position with a growing factor speeds up toward the end; at
            // 1 the item snaps to the target's screen point.
            if (worldDelta > 1)
            {
                worldDelta = 1;
                m_MoveToCanvas = false;
            }
            Vector3 endPos = cam.WorldToScreenPoint(m_CanvasTarget.position);
            transform.position = Vector3.Lerp(transform.position, endPos, worldDelta);
            m_RB.velocity = Vector3.zero;
            // Returning skips the other flights while this one runs.
            return;
        }

        if (m_MoveFromCanvas)
        {
            // At four units per second, the lerp factor reaches 1 after 0.25 s, where Lerp holds
            // the item on the target, and the flight ends at 1.5 after 0.375 s.
            canvasDelta += Time.deltaTime*4;
            if (canvasDelta > 1.5f)
            {
                canvasDelta = 0;
                m_MoveFromCanvas = false;
                transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                // Each item adds exactly one coin when it finishes.
                GameSDK.Instance.CurrencyManager.IncrementCurrencyCountBy(Currencies.COINS, 1);

                this.gameObject.SetActive(false);
                return;
            }
            Vector3 endPos = m_CanvasTarget.position;
            transform.position = Vector3.Lerp(transform.position, endPos, canvasDelta);
        }


        #region Moving from 3D World To Bag
        if (m_MoveToBag)
        {
            if(!m_BagAnimationCheck)
            transform.DORotate(new Vector3(transform.localEulerAngles.x + 10, 0, transform.localEulerAngles.y), 0.5f, RotateMode.Fast).SetLoops(20, LoopType.Yoyo);

            m_BagAnimationCheck = true;
            time += Time.deltaTime;

            // The flight ends once 0.96 s of frame time has added up, and the coin is counted
            // then.
            if (time >= 0.96f)
            {
                time = 0;
                m_MoveToBag = false;
                GameSDK.Instance.CurrencyManager.IncrementCurrencyCountBy(Currencies.COINS, 1);

                start = Vector3.zero;
                return;
            }
            // Time is the lerp factor, so at 0.48 s the item sits halfway from start to target.
            transform.localPosition = Vector3.Lerp(start, m_Target.localPosition,time);
            m_CanvasTarget = null;
        }
        #endregion

        #region Moving From Bag To 3D world
        if (m_MoveFromBag)
        {
            // At five units per second, this flight ends after 0.2 s.
            canvasDelta += Time.deltaTime * 5;
            if (canvasDelta > 1)
            {
                canvasDelta = 0;
                m_MoveFromBag = false;
                transform.localScale = Vector3.one;
                vThirdPersonInput.Instance.currencyAddingInProgress = false;
                // Deactivation is delayed three seconds, so the item stays visible where it
                // landed.
                DOVirtual.DelayedCall(3, () => this.gameObject.SetActive(false));
                return;
            }
            Vector3 endPos = m_Target.localPosition;
            transform.localPosition = Vector3.Lerp(transform.localPosition, endPos, canvasDelta);
        }
        #endregion

    }
}

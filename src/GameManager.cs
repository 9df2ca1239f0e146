/*
 * Keeps one persistent game manager that holds the game state, starts play on the first touch
 * while idle, pulses a bag's scale from a curve and opens the level-complete panel. Zones set the
 * state to SUCCESS and then call LevelCompleteCall, which shows the panel and refreshes the
 * progress bar. Other scripts reach it through the static Instance set in Awake.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		IDLE,
		PLAYING,
		SUCCESS,
		FAILED,
	};
	public static GameManager Instance;
	public GameState m_GameState;

	public Camera MainBrainCamera => m_MainCamera;
	[SerializeField] Camera m_MainCamera;
	[SerializeField] GameObject m_LevelCompletePanel;
	[SerializeField] GameObject m_GameOverPanel;
	bool m_LevelCompleteFlag;

    bool m_PortalFlag;

	public Transform BagTransform;
	public AnimationCurve BagCurve;

	Vector3 m_InitialBagScale;

	public bool IsCPI;

	public TutorialStage tutorialStage;

	void Awake ()
	{
		// The first instance survives scene loads; any later copy destroys its own object.
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
		else {
			Destroy (this.gameObject);
		}
		RuntimeData.Load ();
		if (BagTransform) {
			m_InitialBagScale = BagTransform.localScale;
		}

	}

	void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	float scaleDelta = 0f;
	/// <summary>
	/// The pulse restarts once the accumulated time passes 0.125 s, which at 60 frames per second
	/// is about every eighth frame.
	/// </summary>
	void Update ()
	{
		if (BagTransform) {
			if (scaleDelta < 0.125f) {
				scaleDelta += Time.deltaTime;
			}
			else {
				AnimateBag ();
				scaleDelta = 0f;
			}
		}
	}

	void OnEnable ()
	{
		Lean.Touch.LeanTouch.OnFingerDown += LeanTouch_OnFingerDown;
	}



	void OnDisable ()
	{
		Lean.Touch.LeanTouch.OnFingerDown -= LeanTouch_OnFingerDown;
	}

	void LeanTouch_OnFingerDown (Lean.Touch.LeanFinger finger)
	{
		if (GameManager.Instance.m_GameState == GameManager.GameState.IDLE) {
			PlayButton ();
		}
	}

	void PlayButton ()
	{
		GameManager.Instance.m_GameState = GameManager.GameState.PLAYING;
	}

	public void AnimateBag ()
	{
		BagTransform.localScale = m_InitialBagScale;
		// Each tween lasts the time gap between keyframes, starting from the first key's time.
		// Only the z axis follows the curve, scaled by the initial z. A pulse still playing is
		// stopped, so a curve longer than the pulse interval has one sequence on the bag.
		DOTween.Kill(BagTransform);
		// Starting from the first key's time gives the first tween zero length, snapping the z
		// scale to the first key. For example, keys at 0, 0.05 and 0.1 give tweens of 0, 0.05 and
		// 0.05 s.
		var previousKeyTime = BagCurve.keys[0].time;
		var sequence = DOTween.Sequence().SetId(BagTransform);
		for (int i = 0; i < BagCurve.keys.Length; i++)
		{
			var keyframe = BagCurve.keys[i];
			var scale = keyframe.value * m_InitialBagScale.z;
			sequence.Append(BagTransform.DOScale(new Vector3(m_InitialBagScale.x,m_InitialBagScale.y,scale),keyframe.time - previousKeyTime));
			previousKeyTime = keyframe.time;
		}
	}

	public void NextTutorialStage() {
		tutorialStage++;
	}

	public void LevelCompleteCall() {
		StartCoroutine(OpenPanel(m_LevelCompletePanel, 0f));
	}

	IEnumerator OpenPanel (GameObject panel, float time)
	{
		yield return new WaitForSeconds (time);
		panel.SetActive (true);
		var progressBarManager = FindObjectOfType<ProgressBarManager>();
		progressBarManager.CalculateAndSetProgress();
	}
}

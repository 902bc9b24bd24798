/*
 * Moves one bobber object through bite phases by chaining iTween moves on its local y axis.
 * SetBobberBateState records the phase, shows or hides the object, stops the running move and
 * starts the chain for that phase. Each move's oncomplete calls the same step method again, which
 * rolls a new time, delay and depth and moves the other way. The bob repeats until the phase
 * changes or the object is disabled. Enabling the object from outside starts STEP1, and disabling
 * it switches to OFF.
 */
using UnityEngine;

public class BobberBiteing : MonoBehaviour {
	/// <summary>
	/// Only the first instance to wake is stored; later ones destroy their own object in Awake.
	/// </summary>
	static BobberBiteing		_instance;
	
	public enum BOBBERBATESTATE {
		STEP1					= 0,
		STEP2,
		STEP3,
		OFF,
	}
	public enum BOBBERMOVESTATE {
		DOWN					= 0,
		UP,
	}
	private BOBBERBATESTATE		m_eBobberBateOldState			= BOBBERBATESTATE.OFF;
	private BOBBERBATESTATE		m_eBobberBateNowState			= BOBBERBATESTATE.OFF;
	public BOBBERBATESTATE		m_eBobberBateStartState			= BOBBERBATESTATE.OFF;

	/// <summary>
	/// Direction of the next leg. DOWN sends the next move to the depth target and flips this to
	/// UP. It is reset to DOWN on each phase change, so every phase starts by moving to a depth.
	/// </summary>
	BOBBERMOVESTATE				m_eBobberMoveState;

	// 대기중
	public Vector2				m_vStep1PlayTime;
	public Vector2				m_vStep1DelayTime;
	public Vector2				m_vStep1DepthLength;

	// 입질영역
	public Vector2				m_vStep2PlayTime;
	public Vector2				m_vStep2DelayTime;
	public Vector2				m_vStep2DepthLength;

	/// <summary>
	/// Values rolled for the current leg from the Vector2 ranges above, using x as the minimum and
	/// y as the maximum in Random.Range.
	/// </summary>
	private float				m_fPlayTime;
	private float				m_fDelayTime;
	private float				m_fDepthLength;
	/// <summary>
	/// Taken only when STEP1 starts. Its y is where every DOWN leg returns, in STEP2 as well,
	/// because STEP2 does not take it again.
	/// </summary>
	Vector3						m_vTweenStartPosition;

	public iTween.EaseType		m_eEaseType						= iTween.EaseType.easeInBack;






	public static BobberBiteing instance { 
		get {
			return _instance; 
		}		
	}
	void Awake() {
		if(_instance) {
			DestroyImmediate(gameObject);
		}
		else {
			_instance		= this;
		}
		m_eBobberMoveState			= BOBBERMOVESTATE.DOWN;
	}
	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	///  현재 움직임 상태를 체크한다.
	/// </summary>
	public void SetBobberBateState(BOBBERBATESTATE eState) {
		m_eBobberBateOldState		= m_eBobberBateNowState;
		m_eBobberBateNowState		= eState;

		Debug.Log(string.Format("m_eBobberBateOldState : {0}, m_eBobberBateNowState : {1}", m_eBobberBateOldState, m_eBobberBateNowState));
		m_eBobberMoveState			= BOBBERMOVESTATE.DOWN;
		// Activating the object here triggers OnEnable, which leaves the state asked for here.
		SetThisGameObjectActive();
		// Stopping the named tween first keeps the old phase's oncomplete from calling its step
		// method once more after the switch.
		StopiTween();		
		switch(m_eBobberBateNowState) {
		case BOBBERBATESTATE.OFF:
			break;
		case BOBBERBATESTATE.STEP1:
			m_vTweenStartPosition		= gameObject.transform.localPosition;
			BobberBiteMovingStep1();			
			break;
		case BOBBERBATESTATE.STEP2:
			BobberBiteMovingStep2();
			break;
		case BOBBERBATESTATE.STEP3:
			break;
		}
	}

	private void SetThisGameObjectActive() {		
		switch(m_eBobberBateNowState) {
		case BOBBERBATESTATE.OFF:
			gameObject.SetActive(false);
			break;
		case BOBBERBATESTATE.STEP1:
		case BOBBERBATESTATE.STEP2:
		case BOBBERBATESTATE.STEP3:
			gameObject.SetActive(true);
			break;
		}
	}

	public void BobberBiteMovingStep1() {
		m_fPlayTime					= Random.Range(m_vStep1PlayTime.x, m_vStep1PlayTime.y);
		m_fDelayTime				= Random.Range(m_vStep1DelayTime.x, m_vStep1DelayTime.y);
		m_fDepthLength				= Random.Range(m_vStep1DepthLength.x, m_vStep1DepthLength.y);

		if(m_eBobberMoveState == BOBBERMOVESTATE.DOWN) {
			m_eBobberMoveState			= BOBBERMOVESTATE.UP;
			// The y value is an absolute local y, not an offset. With a start y of 1.0 and a
			// rolled depth of 0.3, the bobber moves to local y 0.3 and the next leg brings it back
			// to 1.0.
			iTween.MoveTo(gameObject, iTween.Hash("y", m_fDepthLength, "islocal", true, "easeType", "Linear", "loopType", "none", "Time", m_fPlayTime, "oncomplete", "BobberBiteMovingStep1", "oncompletetarget", gameObject , "name", "BobberBite", "delay", m_fDelayTime));
		}
		else {
			m_eBobberMoveState			= BOBBERMOVESTATE.DOWN;
			iTween.MoveTo(gameObject, iTween.Hash("y", m_vTweenStartPosition.y, "islocal", true, "easeType", "Linear", "loopType", "none", "Time", m_fPlayTime, "oncomplete", "BobberBiteMovingStep1", "oncompletetarget", gameObject , "name", "BobberBite", "delay", m_fDelayTime));
		}
	}
	
	
	public void StopiTween() {		
		// Stops only tweens named BobberBite on this object, the name that both step methods give
		// their moves.
		iTween.StopByName(gameObject, "BobberBite");
	}

	private void BobberBiteMovingStep2() {
		m_fPlayTime					= Random.Range(m_vStep2PlayTime.x, m_vStep2PlayTime.y);
		m_fDelayTime				= Random.Range(m_vStep2DelayTime.x, m_vStep2DelayTime.y);
		m_fDepthLength				= Random.Range(m_vStep2DepthLength.x, m_vStep2DepthLength.y);

		if(m_eBobberMoveState == BOBBERMOVESTATE.DOWN) {
			m_eBobberMoveState			= BOBBERMOVESTATE.UP;
			// Works like the STEP1 chain but uses the STEP2 ranges and the ease chosen in
			// m_eEaseType, which is passed to iTween by its enum name.
			iTween.MoveTo(gameObject, iTween.Hash("y", m_fDepthLength, "islocal", true, "easeType", m_eEaseType.ToString(), "loopType", "none", "Time", m_fPlayTime, "oncomplete", "BobberBiteMovingStep2", "oncompletetarget", gameObject , "name", "BobberBite", "delay", m_fDelayTime));
		}
		else {
			m_eBobberMoveState			= BOBBERMOVESTATE.DOWN;
			iTween.MoveTo(gameObject, iTween.Hash("y", m_vTweenStartPosition.y, "islocal", true, "easeType", m_eEaseType.ToString(), "loopType", "none", "Time", m_fPlayTime, "oncomplete", "BobberBiteMovingStep2", "oncompletetarget", gameObject , "name", "BobberBite", "delay", m_fDelayTime));
		}
	}	

	/// <summary>
	/// An enable from outside starts the bobber in STEP1; one from SetBobberBateState keeps its state.
	/// </summary>
	void OnEnable() {
		if(BOBBERBATESTATE.OFF == m_eBobberBateNowState) SetBobberBateState(BOBBERBATESTATE.STEP1);
	}
	
	void OnDisable() {
		StopiTween();
		SetBobberBateState(BOBBERBATESTATE.OFF);
	}
}

/*
 * Plays a looping wave animation by swapping materials on a mesh renderer. The one-argument
 * SetBobberWaveState hides the renderer and stops the loop. The two-argument form shows it at a
 * given spot and starts the loop over the SMALL or BIG material set. Both forms reset the step
 * index and stop the running coroutine before doing anything else.
 */
using UnityEngine;
using System.Collections;

public class BobberWave : MonoBehaviour {
	static BobberWave		_instance;
	
	public enum BOBBERWAVESTATE {
		SMALL					= 0,
		BIG,
		OFF,
	}	
	private BOBBERWAVESTATE		m_eBobberWaveOldState			= BOBBERWAVESTATE.OFF;
	private BOBBERWAVESTATE		m_eBobberWaveNowState			= BOBBERWAVESTATE.OFF;
	public BOBBERWAVESTATE		m_eBobberWaveStartState			= BOBBERWAVESTATE.OFF;
	
	public MeshRenderer			m_mrBobberWave;

	public Material[]			m_mSmallWave;
	public Material[]			m_mBigWave;

	private Material[]			m_mPlayMaterial;
	public float				m_fAnimationStepTime;

	private int					m_nAnimationStepIndex;
	
	public static BobberWave instance { 
		get {
			return _instance; 
		}		
	}
	void Awake() {
		if(_instance) {
			DestroyImmediate(gameObject);
			// Returning early means a duplicate never applies the start state.
			return;
		}
		else {
			_instance		= this;
		}       
        // Routes through the one-argument overload, so the wave always begins hidden whatever
        // start state is set.
        SetBobberWaveState(m_eBobberWaveStartState);
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 처음 상태를 설정할때 사용
	public void SetBobberWaveState(BOBBERWAVESTATE eState) {
		m_eBobberWaveOldState		= m_eBobberWaveNowState;
		m_eBobberWaveNowState		= eState;
		
		Debug.Log(string.Format("m_eBobberWaveOldState : {0}, m_eBobberWaveNowState : {1}", m_eBobberWaveOldState, m_eBobberWaveNowState));
		m_nAnimationStepIndex		= 0;
		m_mPlayMaterial				= null;
		
		m_mrBobberWave.gameObject.SetActive(false);
		StopCoroutine("MaterialAnimation");
		switch(m_eBobberWaveNowState) {
		case BOBBERWAVESTATE.OFF:
			break;
		}
	}

	// 파도 출력
	public void SetBobberWaveState(BOBBERWAVESTATE eState, Vector3 vPos) {
		m_eBobberWaveOldState		= m_eBobberWaveNowState;
		m_eBobberWaveNowState		= eState;
		
		Debug.Log(string.Format("m_eBobberWaveOldState : {0}, m_eBobberWaveNowState : {1}", m_eBobberWaveOldState, m_eBobberWaveNowState));
		m_nAnimationStepIndex		= 0;
		m_mPlayMaterial				= null;

		m_mrBobberWave.gameObject.SetActive(true);
		// Only x and z come from vPos. The wave keeps its own height.
		transform.position			= new Vector3(vPos.x, transform.position.y, vPos.z);
		// The coroutine is stopped and started by its name string, which is what lets
		// StopCoroutine("MaterialAnimation") end it.
		StopCoroutine("MaterialAnimation");
		switch(m_eBobberWaveNowState) {
		case BOBBERWAVESTATE.SMALL:
			m_mPlayMaterial				= m_mSmallWave;
			break;
		case BOBBERWAVESTATE.BIG:
			m_mPlayMaterial				= m_mBigWave;
			break;
		}
		StartCoroutine("MaterialAnimation");
	}
	
	/// <summary>
	/// Each pass waits one step time, advances and wraps the index, sets the material, then starts
	/// itself again by name. Because the index is raised before use, a three-material set shows 1,
	/// 2, 0, 1 and so on.
	/// </summary>
	IEnumerator MaterialAnimation() {		
		yield return new WaitForSeconds(m_fAnimationStepTime);
		m_nAnimationStepIndex++;
		if(m_nAnimationStepIndex >= m_mPlayMaterial.Length) {
			m_nAnimationStepIndex			= 0;
		}
		m_mrBobberWave.material		= m_mPlayMaterial[m_nAnimationStepIndex];

		StartCoroutine("MaterialAnimation");
	}
}

/*
 * Keeps the fish object's active-state bookkeeping and attaches it to RodManager. Each OnEnable
 * polls every 0.1 s until RodManager exists. Init then reparents the object under RodManager and
 * moves it to m_vFishStartPosition. 0.1 s after Start, StartDelay sets the state to ALLOFF through
 * SetState, which stores old and new values before calling StateActive.
 */
using UnityEngine;
using System.Collections;

public class RodFish : MonoBehaviour
{
    public enum BOBBERMOTIONTYPE
    {
        STEP0 = 0,
        STEP1,
        STEP2,
    }

    public enum RODACTIVESTATE
    {
        ALLOFF = 0,
        FISHOFF, // 물고기만 없음
        ALLON,
        LAST,
    }

    //　물고기 있는 위치
    public BoneCheckPos m_pBoneConnect = null;
    public Animator m_aoFish = null;
    public Transform m_tAddChildTarget = null; 
    [HideInInspector] public Vector3 m_vBoneConnectPos = Vector3.zero;
    
    public RODACTIVESTATE m_eOldRodActiveState = RODACTIVESTATE.ALLOFF; // 이전 낚시대상태
    public RODACTIVESTATE m_eNowRodActiveState = RODACTIVESTATE.ALLOFF; // 현재 낚시대상태

    public BOBBERMOTIONTYPE m_eBobberMotionType = BOBBERMOTIONTYPE.STEP0;

    // cache
    private RodAnimator m_pRodAnimator = null;

    void Awake()
    {
    }

    void Start()
    {
        StartCoroutine(StartDelay());       
    }

    public void SetState(RODACTIVESTATE eState) {
        // 현재 상태 저장
        m_eOldRodActiveState = m_eNowRodActiveState;

        m_eNowRodActiveState = eState;
        Debug.Log(string.Format("m_eOldRodActiveState : {0}, m_eNowRodActiveState : {1}",m_eOldRodActiveState,m_eNowRodActiveState));

        // The old state is saved and the log line written before this clamp, so the log can show a
        // value of LAST or higher that is then replaced by ALLOFF.
        if(m_eNowRodActiveState >= RODACTIVESTATE.LAST) {
            m_eNowRodActiveState = RODACTIVESTATE.ALLOFF;
        }   

        StateActive();        
    }

    void Update()
    {		
    }

    private void CheckRodsManager()
    {
        if(null == RodManager.instance)
        {
            StartCoroutine(DelayRodsManager());
        } 
        else {
            Init();
        }      
    }

    IEnumerator DelayRodsManager()
    {
        yield return new WaitForSeconds(0.1f);
        CheckRodsManager();
    }

    //***********************************************
    //* 함수 : public void Init()
    //* 개요 : 생성 시 초기화   
    //* 인수 : 없음
    //* 반환 : 없음
    //***********************************************
    public void Init()
    {
        Debug.Log("Fish Init()");

        // The parent is set first and the world position after it, so the fish lands exactly on
        // m_vFishStartPosition whatever transform RodManager has.
        transform.parent = RodManager.instance.transform;
        transform.position = RodManager.instance.m_vFishStartPosition;
    }
    
    public void StateActive()
    {
    }
    
    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);

        // 오브젝트 전부 비활성화
        SetState(RODACTIVESTATE.ALLOFF);
    }

    //***********************************************
    //* 함수 : private void BobberMotionState()
    //* 개요 : 미끼의 모션 상태값 처리
    //* 인수 : 없음
    //* 반환 : 없음
    //***********************************************
    private void BobberMotionState()
    {
        // 미끼의 모션 상태값 처리
        switch(m_eBobberMotionType)
        {
            case BOBBERMOTIONTYPE.STEP0:
            {
            }
            break;

            case BOBBERMOTIONTYPE.STEP1:
            {
            }
            break;

            case BOBBERMOTIONTYPE.STEP2:
            {
            }
            break;
        }
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so on first activation Init may attach the fish before
        // StartDelay sets ALLOFF.
        CheckRodsManager();
    }

    void OnDisable()
    {
    }
}

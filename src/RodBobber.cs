/*
 * Places the bobber at RodManager's fish start point on enable and jiggles it while the rod plays
 * a bite animation. Update watches the RodAnimator taken from RodManager. When the type becomes
 * BAITNEXTPULL1 or BAITNEXTPULL2, it stops the BobberBiteing tween, turns BobberWave off, turns
 * WaterPong on and starts a looping iTween move named BobberBite. When the type changes to
 * anything else, it stops that loop. Every frame, BobberWave's x and z follow the bobber.
 * OnDisable stops the tweens and turns WaterPong off.
 */
using UnityEngine;
using System.Collections;

public class RodBobber : MonoBehaviour
{
    /// <summary>
    /// END means idle and watching for a bite, and MOVE means the BobberBite loop is running. START
    /// exists only for the moment before BaitMove overwrites it.
    /// </summary>
    public enum BAITMOVE
    {
        START = 0,
        MOVE,
        END,
    }

    public BoneCheckPos m_pBoneConnect = null; // 본 위치 정보
    [HideInInspector] public Vector3 m_vBoneConnectPos = Vector3.zero; // Bone Position 
    [HideInInspector] public bool m_bInitCompletion = false; // Init이 완료 되었는지
    
    // Cache
    private RodAnimator m_pRodAnimator = null;
    public BAITMOVE m_eBaitMove = BAITMOVE.END;

    [HideInInspector] public BobberCamera m_pBobberCamera = null;

    /// <summary>
    /// Anchor for the jiggle. Every random target is an offset from this point, so successive moves
    /// don't accumulate into a drift.
    /// </summary>
    private Vector3 m_vStartPos = Vector3.zero;

    void Awake()
    {
        SetBobberCamera();
    }
    
    void Start()
    {
    }

    // 호지로 얼마만큼 움직이는지 계산 해서 처리해 준다.
    void Update()
    {       
        switch(m_eBaitMove)
        {
            case BAITMOVE.END:     
                {
                    if(m_pRodAnimator) {
                        if(m_pRodAnimator.m_eNowRodAnimationType == RodAnimator.RODANIMATIONTYPE.BAITNEXTPULL1 ||
                        m_pRodAnimator.m_eNowRodAnimationType == RodAnimator.RODANIMATIONTYPE.BAITNEXTPULL2) {

                            if(BobberBiteing.instance) {
                                BobberBiteing.instance.StopiTween();
                            }
                            else{
                                Debug.LogError("BobberBiteing.instance : null");
                            }
                                                        
                            // Leaves END so Update does not start a second jiggle;
                            // BaitMove then sets MOVE.
                            m_eBaitMove = BAITMOVE.START;   
                            m_vStartPos = transform.position;          
                            BaitMove();

                            if(BobberWave.instance) {
                                BobberWave.instance.SetBobberWaveState(BobberWave.BOBBERWAVESTATE.OFF);
                            }
                            else{                                
                                Debug.LogError("BobberWave.instance : null");
                            }
                            
                            
                            if(WaterPong.instance) {
                                WaterPong.instance.SetWaterPongActive(true);
                            }
                            else{                                                                
                                Debug.LogError("WaterPong.instance : null");
                            }                            
                        }
                        
                    }  
                    else{
                        Debug.LogError("m_pRodAnimator : null");
                    }
                    
                }
                break;

            case BAITMOVE.MOVE:
                if(m_pRodAnimator) {
                    if(m_pRodAnimator.m_eNowRodAnimationType == RodAnimator.RODANIMATIONTYPE.BAITNEXTPULL1 ||
                    m_pRodAnimator.m_eNowRodAnimationType == RodAnimator.RODANIMATIONTYPE.BAITNEXTPULL2) {
                        // 아무것도 안한다
                    }
                    else
                    {
                        // BobberBitePingPong에서 하던 기능을 여기서 처리 해준다.
                        // 1 step을 지나가지 않고 대기 상태로 넘어 갔을 때 호치기 이동을 종료 한다.
                        iTween.StopByName("BobberBite");
                        // iTween.StopByName with only a name stops tweens of that name on all
                        // objects. Going back to END lets the next bite animation start a fresh
                        // jiggle from wherever the bobber is at that moment.
                        m_eBaitMove = BAITMOVE.END;  
                    }
                }
                break;
        }
        
        if(BobberWave.instance) {
            // 깊보기  Y 좌표는 변경 안됨
            BobberWave.instance.transform.position = new Vector3(transform.position.x,BobberWave.instance.transform.position.y,transform.position.z);
        }
        else{
            Debug.LogError("BobberWave.instance : null");
        }
    }

    /// <summary>
    /// Polls every 0.1 s through DelayRodsManager until RodManager exists, then calls Init.
    /// </summary>
    public void CheckRodsManager()
    {
        if(null == RodManager.instance)
        {
            StartCoroutine("DelayRodsManager");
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

    IEnumerator DelayBoneChild()
    {
        yield return new WaitForSeconds(0.1f);
        Init();
    }

    // Init
    public void Init()
    {
    }

    IEnumerator DelayFishBoneChildTarget()
    {
        yield return new WaitForSeconds(0.1f);
        Init();
    }

    void OnEnable()
    {
        SetBobberPosition();
        RotateTriangle();
        SetRodAnimator();

        // Every enable resets to END, so a bobber reused after OnDisable starts idle rather than
        // still in MOVE.
        m_eBaitMove = BAITMOVE.END;
    }

    void OnDisable()
    {
        if(WaterPong.instance) {
            WaterPong.instance.SetWaterPongActive(false);
        }

        // These stops target only this object, unlike the name-only stop in Update, so other
        // objects' tweens keep running.
        iTween.StopByName(gameObject,"BobberBite");
        iTween.StopByName(gameObject,"Triangle");       

        StopCoroutine("RodAnimatorLoadWait");

        m_eBaitMove = BAITMOVE.END;
    }
    
    private void RotateTriangle()
    {
    }

    private void SetBobberPosition()
    {
        if(RodManager.instance) {            
            // Takes x and z from RodManager's fish start position and forces y to 0.
            transform.position = new Vector3(RodManager.instance.m_vFishStartPosition.x,0f,RodManager.instance.m_vFishStartPosition.z);
        }
        else{
            Debug.LogError("RodManager.instance : null");
        }
    }

    private void SetRodAnimator()
    {
        if(RodManager.instance) {
            if(RodManager.instance.m_pRodAnimator) {
                m_pRodAnimator = RodManager.instance.m_pRodAnimator;
            }
            else{
                Debug.LogError("RodManager.instance.m_pRodAnimator : null");
            }
        }
        else{
            StartCoroutine("RodAnimatorLoadWait");
            Debug.Log("RodManager.instance : null");
        }
    }

    IEnumerator BobberCameraLoadWait()
    {
        yield return new WaitForSeconds(0.1f);        
        SetBobberCamera();
    }
    
    private void SetBobberCamera()
    {
        if(FishingScene.instance) {
            if(FishingScene.instance.m_BobberCamera) {
                m_pBobberCamera = FishingScene.instance.m_BobberCamera;
            }
            else{
                Debug.LogError("FishingScene.instance.m_pBoberControllerGroup.m_pBobberCamera : null");
            }
        }
        else{
            StartCoroutine("RodBobberCamera");
            Debug.LogError("FishingScene.instance : null");
        }
    }

    IEnumerator RodBobberCamera()
    {
        yield return new WaitForSeconds(0.1f);
        SetBobberCamera();  
    }

    /// <summary>
    /// Picks x and z offsets in [-1.1, 1.1] around m_vStartPos, keeps its y, and tweens there
    /// linearly in 0.25 s. On completion iTween calls BaitMoveEnd on this object, which calls
    /// BaitMove again, so the loop runs until a StopByName on BobberBite. Example: start (2, 0, 5)
    /// with offsets 0.7 and -0.3 gives target (2.7, 0, 4.7).
    /// </summary>
    void BaitMove()
    {
        m_eBaitMove = BAITMOVE.MOVE;

        float fRandomRange = 1.1f;
        float randPosx = Random.Range(-fRandomRange,fRandomRange);
        float randPosz = Random.Range(-fRandomRange,fRandomRange);

        Vector3 vBaitPos = new Vector3(m_vStartPos.x+randPosx,m_vStartPos.y,m_vStartPos.z+randPosz);
        iTween.MoveTo(gameObject,iTween.Hash("position",vBaitPos,"islocal",true,"easeType","Linear","loopType","none","Time",0.25f,"oncomplete","BaitMoveEnd","oncompletetarget",gameObject,"name","BobberBite")); 
    }

    void BaitMoveEnd()
    {
        BaitMove();
    }
}

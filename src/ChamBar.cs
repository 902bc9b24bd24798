/*
 * Runs a timing minigame in which a marker sweeps across a track and each hit is judged against a
 * resizable success zone and perfect lines. InitWidth sizes the zone from the player level and
 * starts a sweep; Update advances the marker through MovingBar while the state is MOVING, and a
 * sweep that reaches the far end sets END, which Update turns into the miss handler MoveEndBar.
 * CheckChamTiming judges a hit: outside the zone it misses, inside it updates the combo and calls
 * SuccessCham, which shrinks the zone and restarts the sweep, until a third perfect in a row calls
 * FinishSucessCham.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The move state, the zone width m_nCurGaugeDiff and the combo step are shared by every path
/// below; both ways a round ends, MoveEndBar and FinishSucessCham, leave the move state at LAST.
/// </summary>
public class ChamBar : MonoBehaviour
{
    #region Enum
    /// <summary>
    /// 참게이지 바 이동 상태
    /// </summary>
    public enum MOVEBARSTATE
    {
        /// <summary>
        /// 참게이지 이동 시작점
        /// </summary>
        START = 0,
        /// <summary>
        /// 참게이지 이동중
        /// </summary>
        MOVING,
        /// <summary>
        /// 참게이지 이동 종료점
        /// </summary>
        END,
        /// <summary>
        /// 참게이지 비활성화
        /// </summary>
        LAST,
    }
    /// <summary>
    /// 이동 바 이동 시작 방향
    /// </summary>
    public enum MOVESTARTDIRECTION
    {
        /// <summary>
        /// 왼쪽 시작
        /// </summary>
        LEFT=0,
        /// <summary>
        /// 오른쪽  시작
        /// </summary>
        RIGHT,
        /// <summary>
        /// LAST marks that no sweep is running; MoveEndBar and FinishSucessCham set it, and
        /// MovingBar moves the marker only for LEFT or RIGHT.
        /// </summary>
        LAST,
    }
    /// <summary>
    /// 성공 애니메이션 단계
    /// </summary>
    public enum COMBOHITSTATE
    {
        /// <summary>
        /// 1콤보 성공
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 2콤보 성공
        /// </summary>
        PERFECT1,
        /// <summary>
        /// 3콤보 성공
        /// </summary>
        PERFECT2,
        /// <summary>
        /// 4콤보 성공
        /// </summary>
        PERFECT3,
        /// <summary>
        /// OFF is only passed through: SetComboState hides the combo image and replaces OFF with
        /// NONE, so the next perfect hit counts up from NONE.
        /// </summary>
        OFF,
    }
    #endregion

    #region GameObject
    public GameObject m_ChamGroup;
    #endregion

    #region Image
    public Image m_ChamTimingGaugeBG;
    public Image m_ChamTimingGauge;
    public Image m_uiChamBG;
    /// <summary>
    /// Its width is the track length: it sets the marker's travel range, the sweep speed and the
    /// starting zone width.
    /// </summary>
    public Image m_uiChamFailBG;
    public Image m_uiChamSuccessRange;
    public Image m_uiChamCenterRange;
    public Image m_uiChamCenterLine;
    /// <summary>
    /// The marker; its local x runs between 0 and minus the track width.
    /// </summary>
    public Image m_uiChamMoveBar;
    /// <summary>
    /// Shown when a miss happens and hidden again by the reset 0.2 seconds later.
    /// </summary>
    public Image m_uiChamFailBar;
    /// <summary>
    /// Each line's trigger flag decides whether a hit inside the zone counts as perfect.
    /// </summary>
    public ChamPerfectLine[] m_pChamPerfectLine;
    #endregion

    /// <summary>
    /// Shows the m_usComboImage entry for the current combo step and is hidden again 0.5 seconds
    /// later.
    /// </summary>
    public Image m_uiComboState;
    #region Text
    public Text m_ChamTimingText;
    #endregion

    #region DOTween
    public DOTweenAnimation m_ChamTimingTextDo;
    #endregion
    #region Sprite
    public Sprite[] m_usComboImage;
    #endregion
    #region Values
    /// <summary>
    /// Success zone width in whole units; set in InitWidth, shrunk by SuccessCham after each
    /// successful hit and passed on to ChamSuccessRange.InitWidth.
    /// </summary>
    public int m_nCurGaugeDiff;
    /// <summary>
    /// 실제 판단 센터
    /// </summary>
    public float m_fCenterValue = 68.5f;
    #region Test
    /// <summary>
    /// Written by the two StartMoveBar overloads, MovingBar, MoveEndBar and FinishSucessCham, and
    /// read by Update every frame.
    /// </summary>
    public MOVEBARSTATE m_eMoveBarState = MOVEBARSTATE.END;
    public MOVESTARTDIRECTION m_eMoveStartDirection = MOVESTARTDIRECTION.LAST;
    public COMBOHITSTATE m_eComboHitState = COMBOHITSTATE.OFF;
    /// <summary>
    /// Signed travel from the start point: 0 when a sweep starts and more negative each frame;
    /// MovingBar maps it to x according to the direction.
    /// </summary>
    public float m_fCurrentPosition;
    /// <summary>
    /// Cached from m_uiChamSuccessRange by ResetChamBar when it is still null.
    /// </summary>
    public ChamSuccessRange m_pChamSuccessRange;
    #endregion
    #endregion

    #region float
    /// <summary>
    /// Distance of the last judged hit from m_fCenterValue, or -1 after ResetChamBar.
    /// </summary>
    public float m_fCenterDiff = 0f;
    #endregion

    #region Script
    /// <summary>
    /// Both are looked up from FishingScene's m_BobberControllerGroup in Awake and again in
    /// OnEnable.
    /// </summary>
    private RealButton m_pRealButton = null;
    private HpBar m_pHpBar=null;
    /// <summary>
    /// 바혀치
    /// </summary>
    public float m_fChamBarPosX;
    #endregion

    /// <summary>
    /// Marker speed in units per second, recomputed every frame from the fish power.
    /// </summary>
    private float m_fVelocity = 0f;
    /// <summary>
    /// True when the latest judged hit touched a perfect line.
    /// </summary>
    private bool m_bPerfectLineCheck = false;

    /// <summary>
    /// The bar hides itself here. The component references are fetched here and again on each
    /// enable, because hiding the object stops the retry coroutines that wait for FishingScene.
    /// </summary>
    private void Awake()
    {
        ResetChamBar();
        SetRealButton();
        SetHpBar();
        gameObject.SetActive(false);
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The nested checks end the frame early, leaving the marker where it is, while the fish
        // table or RodManager is not ready.
        switch ( m_eMoveBarState)
        {
            case MOVEBARSTATE.MOVING:
                if ( LoadDataTable.instance )
                {
                    if ( LoadDataTable.instance.m_FishData.param != null )
                    {
                        if ( 0 < LoadDataTable.instance.m_FishData.param.Count )
                        {
                            if ( RodManager.instance )
                            {
                                // m_SuccessFishType is used directly as the index into the fish
                                // table.
                                if ( LoadDataTable.instance.m_FishData.param[ RodManager.instance.m_SuccessFishType ]== null )
                                {
                                    Debug.LogError(string.Format("LoadDataTable.instance.m_FishData.param[{0}] : null"
                                        , RodManager.instance.m_SuccessFishType ));
                                    return;
                                }

                                // Time.deltaTime keeps the speed independent of frame rate; a
                                // larger FishPower shortens the crossing time.
                                MovingBar(Time.deltaTime, LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishPower);
                            }
                            else
                            {
                                Debug.LogError("RodManager.instance : null");
                                return;
                            }
                           
                        }
                        else
                        {
                            Debug.LogError("LoadDataTable.instance.m_FishData.param.Count : 0");
                            return;
                        }
                    }
                    else
                    {
                        Debug.LogError("LoadDataTable.instance.m_FishData.param : null");
                        return;
                    }
                    

                }
                else
                {
                    Debug.LogError("LoadDataTable.instance : null");
                    return;
                    
                }
                
                break;
            case MOVEBARSTATE.END:
                // MoveEndBar sets the state to LAST, so this branch runs once per miss.
                MoveEndBar();
                break;
        }
    }

    /// <summary>
    /// Puts the visuals back to the idle layout: backgrounds, center marks and perfect lines shown;
    /// success zone, marker and fail bar hidden; combo image off. It leaves m_eMoveBarState
    /// unchanged.
    /// </summary>
    public void ResetChamBar()
    {
        if ( m_uiChamBG )
        {
            m_uiChamBG.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("m_uiChamBG : null");
        }
        if ( m_uiChamFailBG)
        {
            m_uiChamFailBG.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("m_uiChamFailBG : null");
        }

        if ( m_uiChamSuccessRange)
        {
            m_uiChamSuccessRange.gameObject.SetActive(false);
            // The component is fetched once; later resets reuse the cached reference.
            if (m_pChamSuccessRange == null)
            {
                if (m_uiChamSuccessRange.GetComponent<ChamSuccessRange>())
                {
                    m_pChamSuccessRange= m_uiChamSuccessRange.GetComponent<ChamSuccessRange>();
                }
                else
                {
                    Debug.LogError("m_uiChamSuccessRange.GetComponent<ChamSuccessRange>() : null");
                }
            }
        }
        else
        {
            Debug.LogError("m_uiChamSuccessRange : null");
        }

        if ( m_uiChamCenterRange)
        {
            m_uiChamCenterRange.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("m_uiChamCenterRange :  null");
        }
        if ( m_uiChamCenterLine)
        {
            m_uiChamCenterLine.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("m_uiChamCenterLine : null");
        }
        if (m_uiChamMoveBar)
        {
            m_uiChamMoveBar.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("m_uiChamMoveBar : null");
        }
        if ( m_uiChamFailBar)
        {
            m_uiChamFailBar.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("m_uiChamFailBar : null");
        }
        // -1 marks that no hit has been judged since the reset.
        m_fCenterDiff = -1f;
        if (m_pChamPerfectLine!=null)
        {
            if ( m_pChamPerfectLine.Length>0)
            {
                for ( int i=0;i<m_pChamPerfectLine.Length;i++)
                {
                    if (m_pChamPerfectLine[i])
                    {
                        m_pChamPerfectLine[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        Debug.LogError(string.Format("m_pChamPerfectLine[{0}] : null", i));
                    }
                }
            }
            else
            {
                Debug.LogError("m_pChamPerfectLine.Length : 0");
            }
           
        }
        else
        {
            Debug.LogError("m_pChamPerfectLine : null");
        }

        // OFF makes SetComboState hide the image and store NONE, ready for a new combo.
        m_eComboHitState = COMBOHITSTATE.OFF;
        SetComboState();
    }

    /// <summary>
    /// Starts a round with zone width = track width × (0.3 + 0.0015 × player level), truncated to
    /// int; a 400-wide track at level 10 gives 400 × 0.315 = 126. The sweep then starts from x = 0.
    /// </summary>
    public void InitWidth()
    {
        if ( SceneManager.instance )
        {
            if ( m_pChamSuccessRange)
            {
                m_nCurGaugeDiff = (int)(m_uiChamFailBG.rectTransform.sizeDelta.x * (0.3f + SceneManager.instance.m_nPlayerLevel * 0.0015f));
                m_pChamSuccessRange.gameObject.SetActive(true);
                m_pChamSuccessRange.InitWidth(m_nCurGaugeDiff);
                StartMoveBar(MOVESTARTDIRECTION.RIGHT);
            }
            else
            {
                Debug.LogError("m_pChamSuccessRange : null");
            }
            Debug.Log(string.Format("m_nCurGaugeDiff : {0}, SceneManager.instance.m_nPlayerLevel : {1}, m_uiChamFailBG.preferredWidth : {2}"
                , m_nCurGaugeDiff, SceneManager.instance.m_nPlayerLevel, m_uiChamFailBG.preferredWidth));
        }
        else
        {
            Debug.LogError("SceneManager.instance : null");
        }
        
    }

    /// <summary>
    /// 참게이지 성공 예외처리
    /// </summary>
    private void SuccessCham()
    {
        // Only the marker's distance from 0 counts, so x = -80 gives 80; with m_fCenterValue at
        // its default 68.5 the two branches below set m_fCenterDiff to 11.5, an absolute
        // difference.
        m_fChamBarPosX = Mathf.Abs(m_uiChamMoveBar.rectTransform.localPosition.x);

        if (m_fChamBarPosX>= m_fCenterValue)
        {
            m_fCenterDiff =m_fChamBarPosX - m_fCenterValue;
        }
        else
        {
            m_fCenterDiff = m_fCenterValue - m_fChamBarPosX;
        }

        if ( m_pHpBar )
        {
            // HpCalc receives the hit's distance from the center.
            m_pHpBar.HpCalc(m_fCenterDiff);
        }
        else
        {
            Debug.LogError("m_pHpBar : null");
        }

        // If the state is LAST by this point the round is already over, so the zone is neither
        // shrunk nor restarted.
        if ( m_eMoveBarState == MOVEBARSTATE.LAST)
        {
            Debug.Log(string.Format("HP : 0, RodManager.instance.m_eFishReslut {0}, RodManager.instance.m_pRodAnimator.m_eNowRodAnimationType) {1}"
                , RodManager.instance.m_eFishReslut, RodManager.instance.m_pRodAnimator.m_eNowRodAnimationType));
            return;
        }

        // Each success shrinks the zone to 80%, truncated: 126 → 100 → 80 → 64 → 51 → 40 → 32 →
        // 25.
        m_nCurGaugeDiff =(int) (m_nCurGaugeDiff * 0.8f);
        // At 25 or less it grows by the int Random.Range(25, 75), which returns 25 to 74, so 25
        // becomes 50 to 99.
        if ( m_nCurGaugeDiff <=25)
        {
           m_nCurGaugeDiff =m_nCurGaugeDiff +UnityEngine.Random.Range(25,75);
            Debug.Log(string.Format("Resize - m_nCurGaugeDiff {0}", m_nCurGaugeDiff));
        }
        else
        {
            Debug.Log(string.Format("m_nCurGaugeDiff : {0}", m_nCurGaugeDiff));
        }


        // The new width applies to the next sweep, which starts again from x = 0.
        m_pChamSuccessRange.InitWidth(m_nCurGaugeDiff);
        StartMoveBar(MOVESTARTDIRECTION.RIGHT);
    }

    /// <summary>
    /// Only restores the idle layout; unlike MoveEndBar it records no result, plays no sound and
    /// keeps the move state.
    /// </summary>
    private void FailCham()
    {
        ResetChamBar();
    }

    /// <summary>
    /// 참게이지 초기화
    /// </summary>
    private void StartMoveBar()
    {
        // Matches the RIGHT case of the overload below, without its null checks.
        m_fCurrentPosition = 0f;
        m_eMoveBarState = MOVEBARSTATE.MOVING;
        m_eMoveStartDirection = MOVESTARTDIRECTION.RIGHT;
        m_uiChamMoveBar.gameObject.SetActive(true);
        m_uiChamMoveBar.rectTransform.localPosition = new Vector3(0f, m_uiChamMoveBar.rectTransform.localPosition.y, m_uiChamMoveBar.rectTransform.localPosition.z);
    }

    /// <summary>
    /// 참게이지 초기화
    /// </summary>
    /// <param name="eMove">초기화할 방향</param>
    private void StartMoveBar(MOVESTARTDIRECTION eMove)
    {
        // Both references are needed to place the marker; without them the method returns before
        // the state is changed.
        if (m_uiChamMoveBar == null)
        {
            Debug.LogError("m_uiChamMoveBar : null");
            return;
        }
        if (m_uiChamFailBG == null)
        {
            Debug.LogError("m_uiChamFailBG :  null");
            return;
        }
        // Travel is measured from the start point, so it must return to 0 before MOVING resumes.
        m_fCurrentPosition = 0f;
        m_eMoveBarState = MOVEBARSTATE.MOVING;
        m_eMoveStartDirection = eMove;
        m_uiChamMoveBar.gameObject.SetActive(true);
        // LEFT starts at the far end, x = -track width; RIGHT starts at x = 0.
        switch (m_eMoveStartDirection)
        {
            case MOVESTARTDIRECTION.LEFT:
                m_uiChamMoveBar.rectTransform.localPosition = new Vector3(-m_uiChamFailBG.rectTransform.sizeDelta.x, m_uiChamMoveBar.rectTransform.localPosition.y, m_uiChamMoveBar.rectTransform.localPosition.z);
                break;
            case MOVESTARTDIRECTION.RIGHT:
                m_uiChamMoveBar.rectTransform.localPosition = new Vector3(0f, m_uiChamMoveBar.rectTransform.localPosition.y, m_uiChamMoveBar.rectTransform.localPosition.z);
                break;
        }
    }

    /// <summary>
    /// 참게이지 바 시작
    /// </summary>
    /// <param name="fTime"></param>
    /// <param name="fFishPower"></param>
    private void MovingBar(float fTime, float fFishPower)
    {
        // Speed = track width / (1.5 - 0.0625 × (FishPower - 1)), so one crossing takes the
        // divisor in seconds: a 400-wide track gives about 266.7 per second at power 1 (1.5 s) and
        // 320 per second at power 5 (1.25 s).
        m_fVelocity = (m_uiChamFailBG.rectTransform.sizeDelta.x / (1.5f - (0.0625f) * (fFishPower - 1)));
        // Subtracting makes the travel more negative as time passes, whatever the direction.
        m_fCurrentPosition = m_fCurrentPosition - (m_fVelocity * fTime);
        switch (m_eMoveStartDirection)
        {
            case MOVESTARTDIRECTION.LEFT:
                // x = -width - travel: width 400 and travel -100 put the marker at -300, moving
                // right toward 0.
                m_uiChamMoveBar.rectTransform.localPosition = new Vector3(-m_uiChamFailBG.rectTransform.sizeDelta.x - m_fCurrentPosition, m_uiChamMoveBar.rectTransform.localPosition.y, m_uiChamMoveBar.rectTransform.localPosition.z);
                // Reaching 0 ends the sweep; the END state is handled as a miss on the next
                // Update.
                if (m_uiChamMoveBar.rectTransform.localPosition.x >= 0f)
                {
                    m_eMoveBarState = MOVEBARSTATE.END;
                }
                break;
            case MOVESTARTDIRECTION.RIGHT:
                // Here x equals the travel, so the marker moves left from 0 and the sweep ends
                // once it reaches -width.
                m_uiChamMoveBar.rectTransform.localPosition = new Vector3(m_fCurrentPosition, m_uiChamMoveBar.rectTransform.localPosition.y, m_uiChamMoveBar.rectTransform.localPosition.z);
                if (m_uiChamMoveBar.rectTransform.localPosition.x <= -m_uiChamFailBG.rectTransform.sizeDelta.x)
                {
                    m_eMoveBarState = MOVEBARSTATE.END;
                }
                break;
        }
    }

    /// <summary>
    /// 참게이지 실패 처리
    /// </summary>
    public void MoveEndBar()
    {
        // A miss, whether the sweep ran out or a hit landed outside the zone, is stored as FAIL on
        // RodManager before the fail sound plays.
        if (RodManager.instance)
        {
            RodManager.instance.m_eFishReslut = RodManager.FISHRESULT.FAIL;
            if ( SoundManager.instance )
            {
                SoundManager.instance.PlayFailSound();
            }
            else
            {
                Debug.Log("SoundManager.instance : null");
            }
        }
        else
        {
            Debug.LogError("RodManager.instance : null");
        }
        // Hiding the marker and setting LAST stops both Update branches, so the miss is handled
        // once.
        m_uiChamMoveBar.gameObject.SetActive(false);
        m_eMoveBarState = MOVEBARSTATE.LAST;
        m_eMoveStartDirection = MOVESTARTDIRECTION.LAST;
        // The fail bar stays up until OffFailBarActive resets the layout.
        m_uiChamFailBar.gameObject.SetActive(true);
        // Started by name, so the method name must stay OffFailBarActive.
        StartCoroutine("OffFailBarActive");
    }
    /// <summary>
    /// After a 0.2-second pause, returns to idle: layout reset, HP ratio back to 1,
    /// SetFullFishHp(5, 50) and the button back to CAST. Deactivating the object during the pause
    /// stops the coroutine, so none of this runs.
    /// </summary>
    IEnumerator OffFailBarActive()
    {
        yield return new WaitForSeconds(0.2f);
        ResetChamBar();
        if (m_pHpBar)
        {
            m_pHpBar.SetHpRatio(1f);
            m_pHpBar.SetFullFishHp(5, 50);
        }
        else
        {
            Debug.LogError("m_pHpBar : null");
        }

        if ( m_pRealButton)
        {
            m_pRealButton.SetButtonState(RealButton.REALBUTTONSTATE.CAST);
        }
        else
        {
            Debug.LogError("m_pRealButton : null");
        }
    }

    /// <summary>
    /// 참게이지 최후의 입질 성공
    /// </summary>
    public void FinishSucessCham()
    {
        // The winning hit: plays the success sound, stores SUCCESS, sets the rod to REALCLOSE and
        // starts the camera move.
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySuccessSound();
        }
        else
        {
            Debug.Log("SoundManager.instance : null");
        }
        
        if (RodManager.instance)
        {
            RodManager.instance.m_eFishReslut = RodManager.FISHRESULT.SUCCESS;
            RodManager.instance.SetRodState(RodManager.RODSTATE.REALCLOSE);
            FishMainCamera.instance.StartCameraMove2();
        }
        else
        {
            Debug.LogError("RodManager.instance : null");
        }
      
        // As in MoveEndBar, LAST keeps Update from moving the marker or running a miss.
        m_uiChamMoveBar.gameObject.SetActive(false);
        m_eMoveBarState = MOVEBARSTATE.LAST;
        m_eMoveStartDirection = MOVESTARTDIRECTION.LAST;
        // The HP reset, the button change and the hiding of the bobber camera and controller
        // background all run only when m_pHpBar is set.
        if ( m_pHpBar)
        {
            m_pHpBar.SetFullFishHp(5, 50);
            m_pRealButton.SetButtonState(RealButton.REALBUTTONSTATE.CAST);
            if (FishingScene.instance)
            {
                if (FishingScene.instance.m_BobberControllerGroup.m_urBobberCamera)
                {
                    FishingScene.instance.m_BobberControllerGroup.m_urBobberCamera.gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_urBobberCamera : null");
                }
                if (FishingScene.instance.m_BobberControllerGroup.m_uiChamControllerBG)
                {
                    FishingScene.instance.m_BobberControllerGroup.m_uiChamControllerBG.gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_uiChamControllerBG : null");
                }
            }
            else
            {
                Debug.LogError("FishingScene.instance : null");
            }
            
        }
        else
        {
            Debug.LogError("m_pHpBar : null");
        }
    }
    #region Events

    /// <summary>
    ///  충돌 판정.
    /// </summary>
    public void CheckChamTiming()
    {
        // The flag is cleared first so that each hit is judged on its own.
        m_bPerfectLineCheck = false;
        if (m_pChamSuccessRange)
        {
            // ChamSuccessRange sets m_bTrigger while the MoveBar-tagged marker overlaps its
            // collider.
            if (m_pChamSuccessRange.m_bTrigger )
            {
                if (m_pChamPerfectLine != null)
                {
                    if (m_pChamPerfectLine.Length > 0)
                    {
                        // The first perfect line that the marker touches makes the hit perfect;
                        // a line it does not touch leaves the flag false.
                        for (int i = 0; i < m_pChamPerfectLine.Length; i++)
                        {
                            if (m_pChamPerfectLine[i])
                            {
                                if (m_pChamPerfectLine[i].m_bTrigger)
                                {
                                    m_bPerfectLineCheck = true;
                                    break;
                                }
                                else
                                {
                                    m_bPerfectLineCheck = false;
                                }
                            }
                            else
                            {
                                Debug.LogError(string.Format("m_pChamPerfectLine[{0}] : null", i));
                            }
                        }

                        // A perfect hit adds one step: NONE → PERFECT1 → PERFECT2 → PERFECT3, so
                        // three perfect hits in a row win.
                        if (m_bPerfectLineCheck)
                        {
                            m_eComboHitState += 1;
                            SetComboState();
                            // Reaching PERFECT3 empties the HP ratio and ends the round; the
                            // return skips SuccessCham, so no new sweep starts.
                            if (m_eComboHitState == COMBOHITSTATE.PERFECT3)
                            {
                                m_pHpBar.SetHpRatio(0f);
                                FinishSucessCham();
                                return;
                            }

                        }
                        else
                        {
                            // A hit in the zone that misses every perfect line breaks the combo
                            // and shows the NONE image.
                            m_eComboHitState = COMBOHITSTATE.NONE;
                            SetComboState();
                        }
                    }
                    else
                    {
                        Debug.LogError("m_pChamPerfectLine.Length : 0");
                    }
                }
                else
                {
                    Debug.LogError("m_pChamPerfectLine : null");
                }
                    // Every hit inside the zone that is not the third perfect reaches here,
                    // including when the perfect-line array is null or empty.
                    SuccessCham();
                
            }
            else
            {
                // A hit outside the zone counts as a miss.
                MoveEndBar();
            }
        }
        else
        {
            Debug.LogError("m_pChamSuccessRange : null");
        }
    }

    #endregion

    #region GetScript
    /// <summary>
    /// Copies the RealButton from FishingScene's m_BobberControllerGroup. While
    /// FishingScene.instance is null, FishSceneLoadWait retries every 0.1 seconds; a missing group
    /// or button is only logged and never retried.
    /// </summary>
    private void SetRealButton()
    {
        if ( FishingScene.instance)
        {
            if (FishingScene.instance.m_BobberControllerGroup)
            {
                if (FishingScene.instance.m_BobberControllerGroup.m_pRealButton)
                {
                    m_pRealButton = FishingScene.instance.m_BobberControllerGroup.m_pRealButton;
                }
                else
                {
                    Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pRealButton: null");
                }
            }
            else
            {
                Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");
            }
        }
        else
        {
            // Started by name, so the coroutine's method name must match this string.
            StartCoroutine("FishSceneLoadWait");
            Debug.Log("FishingScene.instance : null");
        }
    }
    IEnumerator FishSceneLoadWait()
    {
        yield return new WaitForSeconds(0.1f);
        SetRealButton();
    }

    /// <summary>
    /// HP바 스크립트
    /// </summary>
    public void SetHpBar()
    {
        // Same lookup and retry as SetRealButton, for the HpBar, through HpBarLoadWait.
        if (FishingScene.instance)
        {
            if (FishingScene.instance.m_BobberControllerGroup)
            {
                if (FishingScene.instance.m_BobberControllerGroup.m_pHpBar)
                {
                    m_pHpBar = FishingScene.instance.m_BobberControllerGroup.m_pHpBar;
                }
                else
                {
                    Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pHpBar : null");
                }
            }
            else
            {
                Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");
            }
        }
        else
        {
            StartCoroutine("HpBarLoadWait");
            Debug.Log("FishingScene.instance : null");
        }
    }
    IEnumerator HpBarLoadWait()
    {
        yield return new WaitForSeconds(0.1f);
        SetHpBar();
    }

    #endregion

    #region Image
    /// <summary>
    /// Shows the sprite for the current combo step and restarts its 0.5-second hide timer, or for
    /// OFF hides the image and stores NONE; SetTimingGauge is called afterwards in each case.
    /// </summary>
    public void SetComboState()
    {
        if ( m_uiComboState)
        {
            switch (m_eComboHitState)
            {
                case COMBOHITSTATE.NONE:
                case COMBOHITSTATE.PERFECT1:
                case COMBOHITSTATE.PERFECT2:
                case COMBOHITSTATE.PERFECT3:
                    if ( m_usComboImage!=null)
                    {
                        if ( m_usComboImage.Length>0)
                        {
                            // The combo value is the array index, so entries 0 to 3 are read.
                            if ( m_usComboImage[ (int)m_eComboHitState])
                            {
                                m_uiComboState.gameObject.SetActive(true);
                                m_uiComboState.sprite = m_usComboImage[(int)m_eComboHitState];
                                m_uiComboState.SetNativeSize();
                                // Stopping the running timer first keeps the image up a full 0.5
                                // seconds after a quick second hit.
                                StopCoroutine("ComboImageOff");
                                StartCoroutine("ComboImageOff");
                            }
                            else
                            {
                                Debug.LogError("m_usComboImage[(int)m_eComboHitState] : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("m_usComboImage.Length : 0");
                        }
                    }
                    else
                    {
                        Debug.LogError("m_usComboImage : null");
                    }
                    break;
                case COMBOHITSTATE.OFF:
                    m_uiComboState.gameObject.SetActive(false);
                    m_eComboHitState = COMBOHITSTATE.NONE;
                    break;
            }
        }
        else
        {
            Debug.LogError("m_uiComboState : null");
        }
        SetTimingGauge();
    }

    /// <summary>
    /// Started and stopped by name from SetComboState and OnDisable.
    /// </summary>
    IEnumerator ComboImageOff()
    {
        yield return new WaitForSeconds(0.5f);
        if ( m_uiComboState)
        {
            m_uiComboState.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("m_uiComboState : null");
        }
    }
    #endregion

    #region system Method
    /// <summary>
    /// Each enable resets the layout, looks up the scene references again and hides the timing
    /// gauge and its background.
    /// </summary>
    private void OnEnable()
    {
        ResetChamBar();
        SetRealButton();
        SetHpBar();
        if (m_ChamTimingGauge)
        {
            m_ChamTimingGauge.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("m_ChamTimingGauge : null");
        }
        if (m_ChamTimingGaugeBG)
        {
            m_ChamTimingGaugeBG.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("m_ChamTimingGaugeBG : null");
        }
    }
    /// <summary>
    /// The hide timer is stopped and the combo image hidden here, so no combo image is left
    /// showing.
    /// </summary>
    private void OnDisable()
    {
        StopCoroutine("ComboImageOff");
        if ( m_uiComboState)
        {
            m_uiComboState.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("m_uiComboState : null");
        }
    }
    #endregion

    public void SetTimingGauge()
    {
    }
}

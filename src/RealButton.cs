/*
 * Drives the single on-screen fishing button through its cast, wait and pull cycle. Awake opens a
 * two-second window in which every press is ignored. Start fetches the ChamBar, HpBar, PowerGauge
 * and RodAnimator from the FishingScene and RodManager singletons. ButtonDown records the state at
 * press time and, in CAST, starts stepping the power gauge up. ClickReallButton acts only if the
 * state still matches that record, then branches on the state to cast, give up or check pull
 * timing. SetButtonState keeps the sprite in step with the state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RealButton : MonoBehaviour
{
    /// <summary>
    /// The values double as indices into m_usRealButton, so that array needs at least four entries
    /// (CAST 0, STANDBY 1, START 2, PULL 3). STRIKE has the same value as PULL, so the two can't be
    /// told apart at runtime, and anything done for PULL also happens for STRIKE.
    /// </summary>
    public enum REALBUTTONSTATE
    {
        CAST = 0,      // 投げるのボタン
        STANDBY = 1,   // 待機のボタン
        START = (STANDBY + 1),
        PULL = (START + 1), STRIKE = (START + 1), // 강하게 누르는
    }    
    public Image m_uiRealButton;
    /// <summary>
    /// Button sprites indexed by the REALBUTTONSTATE value. A null slot makes SetButtonState log an
    /// error and skip its state-specific work.
    /// </summary>
    public Sprite[] m_usRealButton;    
    private REALBUTTONSTATE m_eRealButtonState = REALBUTTONSTATE.CAST;  // 真のボタンの状態
    /// <summary>
    /// ButtonDown writes this snapshot. ClickReallButton drops the click when it differs from
    /// m_eRealButtonState, so a state change between press and click, for example CAST to STANDBY,
    /// does not fire the new state's action.
    /// </summary>
    private REALBUTTONSTATE m_eDownRealButtonState = REALBUTTONSTATE.CAST;  // 最初に押された時の値	
    
    private ChamBar m_pChamBar = null;
    private HpBar m_pHpBar = null;
    private PowerGauge m_pPowerGauge = null;
    private RodAnimator m_pRodAnimator = null;
    /// <summary>
    /// Both input handlers return at once while this is false, which holds for two seconds after
    /// Awake.
    /// </summary>
    private bool m_LoadingCheck = false;
    /// <summary>
    /// Seconds between power steps while charging. The first step happens at once on press, so
    /// climbing four steps at 0.1 takes about 0.3 s.
    /// </summary>
    public float m_fPowerSpeedTime = 0.1f;

    void Awake()
    {
        StartCoroutine("AwakeLodingDelay");
    }

    void Start()
    {
        // A setter retries every 0.1 s only while its singleton is null, so these references can
        // stay null for a few frames after Start. The input handlers null-check the ones they use.
        SetChamBar();       
        SetHpBar();
        SetPowerGauge();
        SetRodAnimator();
    }   
    
    void Update()
    {

    }

    // ボタンの状態を決める
    public void SetButtonState(REALBUTTONSTATE eState)
    {
        // The state is stored before the sprite lookup. With a null sprite slot the state still
        // changes, and only the sprite swap and the switch below are skipped.
        Debug.Log(string.Format("SetButtonState : {0}",eState));
        m_eRealButtonState = eState;       

        if(m_usRealButton[(int)m_eRealButtonState]) {
            m_uiRealButton.sprite = m_usRealButton[(int)m_eRealButtonState];
        }
        else{
            Debug.LogError(string.Format("m_usRealButton[{0}] : null",eState));
            return;
        }

        switch( m_eRealButtonState )
        {
            // Entering CAST asks RodManager for REALCLOSE. SetRodAnimator also calls this once at
            // startup, so the rod is told to close when the button first appears.
            case REALBUTTONSTATE.CAST:
                RodManager.instance.SetRodState(RodManager.RODSTATE.REALCLOSE);
                Debug.Log(string.Format("RodManager.instance.m_eNowRodState : {0}",RodManager.instance.m_eNowRodState));
            break;   

            case REALBUTTONSTATE.PULL:
            break;
        }    
    }

    /// <summary>
    /// The action runs only after every guard passes: loading finished, no book gauge showing, a
    /// power selected, the state unchanged since ButtonDown, and the rod animation at END unless
    /// RodManager is in PULL. A missing FishingScene or main BG is only logged and does not block
    /// the click.
    /// </summary>
    public void ClickReallButton()
    {    
        if(false == m_LoadingCheck)
        {
            return;
        }  
        
        if(FishingScene.instance) {
            if(FishingScene.instance.m_FishingMainBG) {
                if(FishingScene.instance.m_FishingMainBG.m_BookGaugeCheck) {
                    return;
                }
            }
            else{
                Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
            }
        }
        else{
            Debug.LogError("FishingScene.instance : null");
        }
       
        if(null == m_pPowerGauge)
        {
            Debug.LogError("m_pPowerGauge : null");
            return;
        }
        
        // -1 counts as no power selected, so a click without a preceding charge does nothing.
        if(m_pPowerGauge.m_nSelectPower == -1)
        {
            return;
        }
        
        if(m_eDownRealButtonState != m_eRealButtonState)
        {
            Debug.Log("눌렀을때와 띨때 상태 값이 다르면 리턴함..");
            return;
        }        

        if(m_pRodAnimator)
        {
            // While RodManager is in PULL, clicks go through even with an animation still running.
            // In any other rod state, an animation that has not reached END blocks the click.
            if(RodManager.instance.m_eNowRodState != RodManager.RODSTATE.PULL)
            {
                if(m_pRodAnimator.m_eRodAniState != RodAnimator.ANISTATE.END)
                {
                    return;
                }
            }            
        }
        else{
            Debug.LogError("m_pRodAnimator : null");
            return;
        }

        switch( m_eRealButtonState )
        {
            case REALBUTTONSTATE.CAST:   
                // Stopping the charge chain leaves m_nSelectPower at the level it had reached when
                // the click arrived.
                StopCoroutine("PowerMouseDownDelay");

                if(RodManager.instance) {
                    RodManager.instance.SetRodState(RodManager.RODSTATE.CAST);
                    // Once the button is in STANDBY, the next accepted click in this cycle takes
                    // the give-up branch.
                    SetButtonState(REALBUTTONSTATE.STANDBY);

                    if(FishingScene.instance){
                        FishingScene.instance.FishingState();
                    }
                    else{
                        Debug.LogError("FishingScene.instance : null");
                    }                   
                }
                else{
                    Debug.LogError("RodManager.instance : null");
                }

                // 사용 하면 아이템 개수 감소한다.
                if(GameSaveData.instance) {
                    if(PopupManager.instance) {
                        if(PopupManager.instance.m_PopupBaitInfo) {
                            PopupManager.instance.m_PopupBaitInfo.UseBait();

                            if (GameSaveData.instance.m_BaitInven != null) {
                                if(GameSaveData.instance.m_BaitInven[GameSaveData.instance.m_WearBaitIndex] != null) {
                                    if(FishingScene.instance.m_FishingMainBG.m_BaitText) {
                                        // A have-count of -1 shows the word BAIT instead of a
                                        // number. Any other count is read after UseBait has run
                                        // and shown as is.
                                        if(GameSaveData.instance.m_BaitInven[GameSaveData.instance.m_WearBaitIndex].m_BaitHaveCount == -1) {
                                            FishingScene.instance.m_FishingMainBG.m_BaitText.text = "BAIT";    
                                        }else {
                                            FishingScene.instance.m_FishingMainBG.m_BaitText.text
                                                = GameSaveData.instance.m_BaitInven[GameSaveData.instance.m_WearBaitIndex].m_BaitHaveCount.ToString();
                                        }
                                    }
                                    else{
                                        Debug.LogError("FishingScene.instance.m_FishingMainBG.m_BaitText : null");
                                    }
                                }
                                else{
                                    Debug.LogError(string.Format("GameSaveData.instance.m_BaitInven[{0}] : null",GameSaveData.instance.m_WearBaitIndex));
                                }
                            }   
                            else{
                                Debug.LogError("GameSaveData.instance.m_BaitInven : null");
                            }                                                     
                        }
                        else{
                            Debug.LogError("PopupManager.instance.m_PopupBaitInfo : null");
                        }

                        if(PopupManager.instance.m_PopupRod) {
                            PopupManager.instance.m_PopupRod.UseRod();

                            if(GameSaveData.instance.m_RodInven != null) {
                                if (GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex] != null)
                                {
                                    if (FishingScene.instance.m_FishingMainBG) {
                                        // Same rule as the bait label: -1 shows ROD, otherwise the
                                        // count left after UseRod.
                                        if(GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex].m_RodHaveCount == -1) {
                                            FishingScene.instance.m_FishingMainBG.m_RodText.text = "ROD";    
                                        }else {
                                            FishingScene.instance.m_FishingMainBG.m_RodText.text
                                                = GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex].m_RodHaveCount.ToString();
                                        }                                  
                                    }
                                    else{
                                        Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
                                    }
                                }
                                else {
                                    Debug.LogError(string.Format("GameSaveData.instance.m_RodInven[{0}]",GameSaveData.instance.m_WearRodIndex));
                                }
                            }                        
                            else{
                                Debug.LogError("GameSaveData.instance.m_RodInven : null 5");
                            }                    
                        }
                        else{
                            Debug.LogError("PopupManager.instance.m_PopupRod : null");
                        }
                    }
                    else{
                        Debug.LogError("PopupManager.instance : null");
                    }   
                    
                }
                else{
                    Debug.LogError("GameSaveData.instance : null");
                }
                
                if(FishMainCamera.instance) {
                    // 낚시 줄을 투영시 카메라 움직임                
                    FishMainCamera.instance.StartCameraMove();
                }
                else{
                    Debug.LogError("FishMainCamera.instance : null");
                }

                break;

                // A click while waiting counts as giving up: the reel closes, the result becomes
                // GIVEUP and the fail sound plays. This method does not change the button state
                // itself here.
                case REALBUTTONSTATE.STANDBY:

                if(RodManager.instance) { 
                    RodManager.instance.SetRodState(RodManager.RODSTATE.REALCLOSE);
                                     
                    RodManager.instance.m_eFishReslut = RodManager.FISHRESULT.GIVEUP;
    
                    if(SoundManager.instance) {
                        SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.FAIL,true);
                    }
                    else{
                        Debug.LogError("SoundManager.instance : null");
                    }

                    Debug.Log(string.Format("RodManager.instance.m_eNowRodState : {0}",RodManager.instance.m_eNowRodState));                   
                    // StopCoroutine with a name only stops coroutines that this component started
                    // with the same name. It does nothing if none is running.
                    StopCoroutine("NextGuidText");
                }    
                else{
                    Debug.LogError("RodManager.instance : null");
                }             

                break;

                // Each click in PULL is scored by ChamBar.CheckChamTiming, with the fight sound,
                // as long as RodManager is in PULL.
                case REALBUTTONSTATE.PULL:
                if(RodManager.instance) {
                    if(RodManager.instance.m_eNowRodState == RodManager.RODSTATE.PULL) {
                        if(m_pChamBar) {
                            m_pChamBar.CheckChamTiming();

                            if(SoundManager.instance) {
                                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.FIGHT,true);
                            }
                            else{
                                Debug.Log("SoundManager.instance : null");
                            }

                        }
                        else{
                            Debug.LogError("m_pChamBar : null");
                        }
                    }
                    else{
                        // PULL 상태에서만 버튼 클릭이 가능한데 다른 상태일 때 버튼이 클릭되면 이탈 된걸로 간주함   
                        RodManager.instance.SetRodState(RodManager.RODSTATE.REALCLOSE);                  
                        RodManager.instance.m_eFishReslut = RodManager.FISHRESULT.GIVEUP;

                        Debug.Log(string.Format("RodManager.instance.m_eNowRodState : {0}",RodManager.instance.m_eNowRodState));                                                  
                    }
                }                
                else{
                    Debug.LogError("RodManager.instance : null");
                }

                break;

            // START first switches the button to PULL, so later clicks go through the PULL branch.
            // This first click is scored only if RodManager is already in PULL, and it is never
            // treated as giving up.
            case REALBUTTONSTATE.START:

                // 그 자리에서 체크 시작		
				SetButtonState(REALBUTTONSTATE.PULL);
				if(RodManager.instance) {
					if(RodManager.instance.m_eNowRodState == RodManager.RODSTATE.PULL){
                        if(m_pChamBar) {
					        m_pChamBar.CheckChamTiming();
                        }
                        else{
                            Debug.LogError("m_pChamBar : null");
                        }
					}
				}
				else{
                    Debug.LogError("RodManager.instance : null");
				}

                break;
        }       
    }

    /// <summary>
    /// Only a missing FishingScene triggers a retry, through FishSceneLoadWait 0.1 s later. A
    /// missing group or ChamBar is logged once and the reference stays null. SetHpBar and
    /// SetPowerGauge follow the same rule with their own coroutines.
    /// </summary>
    public void SetChamBar()
    {
        if(FishingScene.instance) {
            if(FishingScene.instance.m_BobberControllerGroup) {
                if(FishingScene.instance.m_BobberControllerGroup.m_pChamBar) {
                    m_pChamBar = FishingScene.instance.m_BobberControllerGroup.m_pChamBar;
                }
                else{
                    Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pChamBar : null");
                }
            }
            else{
                Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");
            }
        }
        else{
            StartCoroutine("FishSceneLoadWait");
            Debug.Log("FishingScene.instance : null");
        }
    }

    IEnumerator FishSceneLoadWait()
    {
        yield return new WaitForSeconds(0.1f);       
        SetChamBar();
    }

    public void SetHpBar()
    {
        if(FishingScene.instance) {
            if(FishingScene.instance.m_BobberControllerGroup) {
                if(FishingScene.instance.m_BobberControllerGroup.m_pHpBar) {
                    m_pHpBar = FishingScene.instance.m_BobberControllerGroup.m_pHpBar;
                }
                else{
                    Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pHpBar : null");
                }
            }
            else{
                Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");
            }
        }
        else{
            StartCoroutine("HpBarLoadWait");
            Debug.Log("FishingScene.instance : null");
        }
    }

    IEnumerator HpBarLoadWait()
    {
        yield return new WaitForSeconds(0.1f);        
        SetHpBar();
    }

    // ボタンのState
    public void ButtonDown()
    {       
        if(false == m_LoadingCheck)
        {
            return;
        }     
        
        if(FishingScene.instance) {
            if(FishingScene.instance.m_FishingMainBG) {
                if(FishingScene.instance.m_FishingMainBG.m_BookGaugeCheck) {
                    return;
                }
            }
            else{
                Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
            }
        }
        else{
            Debug.LogError("FishingScene.instance : null");
        }   

        Debug.Log(string.Format("m_eRealButtonState : {0}",m_eRealButtonState));

        // The snapshot is taken before the rod animation check. A press made while an animation
        // runs still sets the value that ClickReallButton compares against.
        m_eDownRealButtonState = m_eRealButtonState;
        if(m_pRodAnimator)
        {
            if(m_pRodAnimator.m_eRodAniState != RodAnimator.ANISTATE.END)
            {
                return;
            }    
        }
        else{
            Debug.LogError("m_pRodAnimator : null");
            return;
        }

        switch( m_eRealButtonState )
        {
            case REALBUTTONSTATE.CAST:
                // Charging only starts in CAST. ResetGauge runs first, then PowerButtonDowning
                // steps at once and keeps stepping every m_fPowerSpeedTime until the click stops
                // it or the top is reached.
                if(m_pPowerGauge) {
                    m_pPowerGauge.ResetGauge();
                    PowerButtonDowning(); // 버튼이 한번만 적용되도록 해서 delay로 넘김             

                    if(SoundManager.instance) {
                        SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.POWER,true);
                    }
                    else{
                        Debug.Log("SoundManager.instance : null");
                    } 
                }
                else{
                    Debug.LogError("m_pPowerGauge : null");
                }    
                
                break;
        }               
    }

    public void ButtonUp()
    {
    }

    /// <summary>
    /// Raises the selected power by one, shows it, and schedules the next step. The chain ends at
    /// the last gauge index. Example: with 5 gauge images and m_nSelectPower at 0, calls move it to
    /// 1, 2, 3 and 4. The next call fails the check, so no further coroutine starts.
    /// </summary>
    void PowerButtonDowning()
    {
        if(m_pPowerGauge.m_uiPowerGauge.Length - 1 > m_pPowerGauge.m_nSelectPower)
        {
            m_pPowerGauge.m_nSelectPower++;
            m_pPowerGauge.SetPowerGauge(m_pPowerGauge.m_nSelectPower);
            StartCoroutine("PowerMouseDownDelay");
        }
    }

    /// <summary>
    /// It is started by name so that ClickReallButton can cancel it with StopCoroutine using the
    /// same string.
    /// </summary>
    IEnumerator PowerMouseDownDelay()
    {
        yield return new WaitForSeconds(m_fPowerSpeedTime);        
        PowerButtonDowning(); // 측정 수치를 변경	
    }

    public void SetPowerGauge()
    {
        if(FishingScene.instance) {
            if(FishingScene.instance.m_BobberControllerGroup) {
                if(FishingScene.instance.m_BobberControllerGroup.m_pPowerGauge) {
                    m_pPowerGauge = FishingScene.instance.m_BobberControllerGroup.m_pPowerGauge;
                }
                else{
                    Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pPowerGauge : null");
                }
            }
            else{
                Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");
            }
        }
        else{
            StartCoroutine("PowerGaugeLoadWait");
            Debug.Log("FishingScene.instance : null");
        }
    }

    IEnumerator PowerGaugeLoadWait()
    {
        yield return new WaitForSeconds(0.1f);        
        SetPowerGauge();
    }
    
    /// <summary>
    /// Unlike the other setters, this one also puts the button into CAST once RodManager exists. If
    /// RodManager.m_pRodAnimator is missing, m_pRodAnimator stays null and both input handlers drop
    /// every press.
    /// </summary>
    private void SetRodAnimator()
    {
        if(RodManager.instance) {
            SetButtonState(REALBUTTONSTATE.CAST);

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

    IEnumerator RodAnimatorLoadWait()
    {
        yield return new WaitForSeconds(0.1f);       
        SetRodAnimator();
    }

    void OnGUI()
    {
    }

    IEnumerator AwakeLodingDelay()
    {
        yield return new WaitForSeconds(2.0f);
        m_LoadingCheck = true;
    }
}

/*
 * Tracks when a rod animation requested from the Animator has fully played, so other components
 * can wait for it. SetAnimationType records the previous and new type, sets the RodAction integer
 * and puts the tracker in START. Update then waits for the matching transition on layer 0 and
 * waits for it to end. It times the next state against its length, then sets END and calls
 * RodManager.RodAnimatorEnd. RealButton and RodBobber read the type and state fields directly.
 */
using UnityEngine;

public class RodAnimator : MonoBehaviour
{
    /// <summary>
    /// Each name pairs a source and destination around NEXT. Its numeric value is what gets sent as
    /// RodAction, so the controller's conditions have to use the same numbers.
    /// </summary>
    public enum RODANIMATIONTYPE // 낚시대 애니메이션 타입    
    {
        REALCLOSENEXTSTARTWAIT = 0,
        STARTWAITNEXTCAST,
        CASTNEXTCASTWAIT,
        CASTWAITNEXTBAIT,
        CASTWAITNEXTREALCLOSE,
        BAITNEXTPULL1,
        BAITNEXTPULL2,
        PULL1NEXTREALCLOSE,
        PULL2NEXTREALCLOSE,
        LAST,
    }

    public enum ANISTATE{
        START = 0, // 시작
        TRANSITIONPLAYING, // 재생중
        ANIMATIONPLAYING, // 재생중
        END, // 끝        
    }

    public RODANIMATIONTYPE 	m_eNowRodAnimationType			= RODANIMATIONTYPE.REALCLOSENEXTSTARTWAIT;
    public RODANIMATIONTYPE	m_eOldRodAnimationType			= RODANIMATIONTYPE.REALCLOSENEXTSTARTWAIT;
    /// <summary>
    /// Starts at END so RealButton accepts presses before any animation has been requested.
    /// </summary>
    public ANISTATE			m_eRodAniState					= ANISTATE.END;
    public Animator m_aoRod = null; // Animator
    private float m_fAnimationTime = 0.0f;

    private string m_sSplitWord = "NEXT";
    private string[] m_sAnimatorTransitionsName = new string[(int)RODANIMATIONTYPE.LAST];

    void Awake()
    {
        for(RODANIMATIONTYPE i = RODANIMATIONTYPE.REALCLOSENEXTSTARTWAIT; i < RODANIMATIONTYPE.LAST; i++)
		{
			// For example CASTWAITNEXTBAIT becomes "CASTWAIT -> BAIT", the "Source -> Destination"
			// form that IsName matches for Animator transitions.
			m_sAnimatorTransitionsName[(int)i] = i.ToString().Replace(m_sSplitWord," -> ");
		}
		
		m_eRodAniState = ANISTATE.END;		
    }   

    void Start()
    {

    }

    void Update()
    {
        if(null != m_aoRod) {
            switch( m_eRodAniState )
            {
            case ANISTATE.START:
                
                // If the Animator never takes this exact transition, the tracker stays in START
                // and END is never reached.
                if ( m_aoRod.GetAnimatorTransitionInfo(0).IsName(m_sAnimatorTransitionsName[(int)m_eNowRodAnimationType]))
                {
                    // transitions中
                    m_eRodAniState = ANISTATE.TRANSITIONPLAYING;
                }
                break;
            case ANISTATE.TRANSITIONPLAYING:

                if ( m_aoRod.GetAnimatorTransitionInfo(0).IsName(m_sAnimatorTransitionsName[(int)m_eNowRodAnimationType]) == false)
                {				
                    m_fAnimationTime = 0.0f;					
                    m_eRodAniState = ANISTATE.ANIMATIONPLAYING;				
                }				

                break;
            case ANISTATE.ANIMATIONPLAYING:
                
                m_fAnimationTime += Time.deltaTime;	

                // Time is counted from the frame the transition stopped matching and compared
                // against the current state's length on layer 0.
                if( m_fAnimationTime >= m_aoRod.GetCurrentAnimatorStateInfo(0).length)
                {
                    m_fAnimationTime 		= 0.0f;
                    m_eRodAniState 	= ANISTATE.END;

                    if(RodManager.instance) {
                        RodManager.instance.RodAnimatorEnd();
                    }
                    else{
                        Debug.LogError("RodManager.instance : null");
                    }
                }
                break;
            }
        }
        else{
            Debug.LogError("m_aoRod : null");
        }
    }

	//***********************************************
    //* 함수 :  void SetPlayAnimator(int nIndex)
    //* 개요 :  
    //* 인수 :  nIndex
    //* 반환 :  없음
    //***********************************************
    public void SetPlayAnimator(int nIndex)
    {
        Debug.Log(string.Format("SetPlayAnimator - nIndex : {0}",nIndex));

        // START is set even when m_aoRod is null. In that case Update only logs errors and the
        // state never advances.
        m_eRodAniState 	= ANISTATE.START;			
        // 애니메이션 재생					
        if(m_aoRod) {
            m_aoRod.SetInteger("RodAction",nIndex);   
        }
        else{
            Debug.LogError("m_aoRod : null");
        }     
    }
    
    //***********************************************
    //* 함수 :  void SetAnimationType(RODANIMATIONTYPE eType)
    //* 개요 :  
    //* 인수 :  eType
    //* 반환 :  없음
    //***********************************************
    public void SetAnimationType(RODANIMATIONTYPE eType)
    {
        m_eOldRodAnimationType = m_eNowRodAnimationType;
        m_eNowRodAnimationType = eType;	

        // 애니메이션 종류
        Debug.Log(string.Format("m_eNowRodAnimationType : {0}, m_eOldRodAnimationType {1}",m_eNowRodAnimationType,m_eOldRodAnimationType));

        SetPlayAnimator((int)m_eNowRodAnimationType);
    }

    void OnGUI()
    {

    }
}

/*
 * Pause popup kept as a single instance that child popups reach through PopupPause.instance.
 * ChildPopupOpen activates m_PopupBG and exactly one entry of m_ChildPopup chosen by index.
 * ChildPopupClose hides only m_PopupBG. Closing the pause itself turns PopupManager's popup off
 * and resets Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupPause : MonoBehaviour {

    private static PopupPause _instance;
    public Image m_BG;
    public Button m_XButton;
    public Button m_ADSButton;
    public Button m_OptionButton;
    public Button m_MoreGamesButton;
    public Image m_PopupBG;

    /// <summary>
    /// If m_ChildPopup is ordered like this enum, these values can be passed to ChildPopupOpen as
    /// indices.
    /// </summary>
    public enum CHILDPOPUPTYPE
    {
        OPTION = 0         //옵션버튼 누른 경우
        , MOREGAMES        //다른게임버튼 누른 경우
    }
    
    public GameObject[] m_ChildPopup;

    public static PopupPause instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Any later copy destroys itself at once, so instance keeps pointing to the first one that
    /// woke.
    /// </summary>
    void Awake()
    {
        if (_instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            _instance = this;
        }
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void ClickXButton()
    {
        if (PopupManager.instance)
        {
            PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);
            if (SoundManager.instance)
            {
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.BTN, true);
            }
            else
            {
                Debug.Log("SoundManager.instance : null");
            }
            // Time resumes only when PopupManager exists, since this line sits inside that check.
            Time.timeScale = 1.0f;
        }
        else
        {
            Debug.Log("PopupManager.instance : null");
        }
    }

    /// <summary>
    /// The index picks the one child to activate and all others are deactivated. An index outside
    /// the array leaves every child hidden.
    /// </summary>
    public void ChildPopupOpen(int nType)
    {
        if (m_PopupBG)
        {
            m_PopupBG.gameObject.SetActive(true);

            if (m_ChildPopup != null)
            {
                if (m_ChildPopup.Length > 0)
                {
                    for (int i = 0; i < m_ChildPopup.Length; i++)
                    {
                        if (nType == i)
                        {
                            m_ChildPopup[i].SetActive(true);
                        }
                        else
                        {
                            m_ChildPopup[i].SetActive(false);
                        }
                    }
                }
                else
                {
                    Debug.LogError("m_ChildPopup.Length : 0");
                }
            }
            else
            {
                Debug.LogError("m_ChildPopup : null");
            }


            if (SoundManager.instance)
            {
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.BTN, true);
            }
            else
            {
                Debug.Log("SoundManager.instance : null");
            }
        }
        else
        {
            Debug.LogError("m_PopupBG : null");
        }
    }

    /// <summary>
    /// The children keep their active state. The next ChildPopupOpen resets them.
    /// </summary>
    public void ChildPopupClose()
    {
        if (m_PopupBG)
        {
            m_PopupBG.gameObject.SetActive(false);
            if (SoundManager.instance)
            {
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.BTN, true);
            }
            else
            {
                Debug.Log("SoundManager.instance : null");
            }
        }
        else
        {
            Debug.LogError("m_PopupBG : null");
        }
    }



	void OnEnable()
	{
        // Each time the pause popup appears, it starts with the child background hidden and plays
        // the button sound.
        ChildPopupClose();
	}
}

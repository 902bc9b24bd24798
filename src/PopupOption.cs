using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Options child pop-up of the pause menu.
/// </summary>
public class PopupOption : MonoBehaviour {

    public Image m_BG;
    public Button m_XButton;
    public OptionFunctionSwitch [] m_OptionFunctionSwitch;

	void Awake()
	{
		
	}

	void Start()
	{
		
	}

	void Update()
	{
		
	}

    public void ClickXButton()
    {
        if (PopupPause.instance)
        {
            PopupPause.instance.ChildPopupClose();
        }
        else
        {
            Debug.LogError("PopupPause.instance : null");
        }

    }



	/// <summary>
	/// Each opening reloads the switches from saved data. The switches are indexed by OPTIONTYPE
	/// from GUIDTEXT up to LAST, so m_OptionFunctionSwitch must hold them in
	/// enum order.
	/// </summary>
	void OnEnable()
	{
		for(GameSaveData.OPTIONTYPE eType = GameSaveData.OPTIONTYPE.GUIDTEXT; eType < GameSaveData.OPTIONTYPE.LAST; eType++)
		{
            if (GameSaveData.instance)
            {
                if (m_OptionFunctionSwitch[(int)eType])
                {
                    m_OptionFunctionSwitch[(int)eType].LoadValue();
                }
                else
                {
                    Debug.LogError(string.Format("m_OptionFunctionSwitch[{0}]", eType));
                }
            }
            else
            {
                Debug.LogError("GameSaveData.instance : null");
            }
		}
	}

	void OnDisable()
	{
		
	}
}

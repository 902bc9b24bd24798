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
	/// from GUIDTEXT while its int value is below 3, so m_OptionFunctionSwitch must hold them in
	/// enum order.
	/// </summary>
	void OnEnable()
	{
		for(GameSaveData.OPTIONTYPE loopType = GameSaveData.OPTIONTYPE.GUIDTEXT; (int)loopType < 3; loopType++)
		{
            if (GameSaveData.instance)
            {
                if (m_OptionFunctionSwitch[(int)loopType])
                {
                    m_OptionFunctionSwitch[(int)loopType].LoadValue();
                }
                else
                {
                    Debug.LogError(string.Format("m_OptionFunctionSwitch[{0}]", loopType));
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

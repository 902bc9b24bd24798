/*
 * Drives the town-selection page and routes its choices through the SceneManager singleton. A town
 * button stores its index as the chosen town type, then switches the page step to fishing. The
 * back button returns to zone selection. Each handler logs an error and does nothing more when the
 * singleton is missing.
 */
using UnityEngine;
using UnityEngine.UI;



public class SelectTown : MonoBehaviour
{

    public Image m_uiSelectTownBG;
    public Button m_ubBackButton;

    public Image m_uiPopupBG;
    public Button m_ubPoupXButton;

    public Text m_utZoneName;
    public Button[] m_ubTown;


    private void Awake()
    {
    }


    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// nIndex is cast straight to SceneManager.TOWNTYPE, so each button's index must match that
    /// enum's numeric values.
    /// </summary>
    public void ClickTownButton(int nIndex)
    {
        Debug.Log(string.Format("SelectTown - ClickTownButton(int nIndex) : {0}", nIndex));

        if (SceneManager.instance)
        {
            // The town type is stored before SetPageStep runs, so the selection is already in
            // place when the step changes.
            SceneManager.instance.m_eTownType = (SceneManager.TOWNTYPE)nIndex;
            SceneManager.instance.SetPageStep(SceneManager.PAGESTEP.FISHING);
        }

        else
        {
            Debug.LogError("SceneManager.instance : null");
        }
    }


    public void ClickBackButton()
    {
        Debug.Log("ClickBackButton()");

        if (SceneManager.instance)
        {
            SceneManager.instance.SetPageStep(SceneManager.PAGESTEP.SELECTZONE);
        }

        else
        {
            Debug.LogError("SceneManager.instance : null");
        }

    }


    /// <summary>
    /// The name is written to the m_utZoneName label.
    /// </summary>
    public void SetTownName(string sName)
    {
        Debug.Log(string.Format("SelectTown - SetTownName(string sName) : {0}", sName));

        if (m_utZoneName)
        {
            m_utZoneName.text = sName;
        }
        else
        {
            Debug.LogError("m_utZoneName : null");
        }

    }

}

/*
 * Shows a random selection of other games on a more-games panel and opens the chosen game's link.
 * OnEnable runs MoreGames, which maps the loaded scene to this game's index and draws distinct
 * random indices into m_MoreGamesList that skip it. It then sets one sprite per button.
 * ClickMoreGamesButton reuses that index array, so it depends on MoreGames having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMoreGamesButton : MonoBehaviour {

    public Image m_BG;
    public Button m_XButton;
    public Image[] m_MoreButton;
    public Sprite[] m_MoreGamesList;
    /// <summary>
    /// Read at the same indices as m_MoreGamesList, so entry k here must be the link for sprite k.
    /// </summary>
    public string[] m_MoreGamesURLAndroid;
    private int[] m_MoreGamesIndex;
    private int m_ThisGame;

	void Awake()
	{
		
	}

    void Start()
    {
        

    }

	void Update()
	{
		
	}

    public void MoreGames()
    {
        m_MoreGamesIndex = null;
        m_MoreGamesIndex = new int[m_MoreButton.Length];
        switch(Application.loadedLevelName)
        {
            case "01_Fishing1":
                m_ThisGame = 0;
                break;
            case "01_Fishing2":
                m_ThisGame = 1;
                break;
            case "01_Fishing3":
                m_ThisGame = 2;
                break;
            case "01_Fishing4":
                m_ThisGame = 3;
                break;
            // An unknown scene is logged, and m_ThisGame keeps its previous value, 0 if never set.
            default:
                Debug.LogError(string.Format("Application.loadedLevelName : {0}", Application.loadedLevelName));
                break;
        }

        for(int nLoopCount = 0; nLoopCount < m_MoreButton.Length; nLoopCount++)
        {
            // Rejection sampling: stepping nLoopCount back redraws the same slot when the draw
            // equals this game or an earlier slot. m_MoreGamesList needs more entries than
            // m_MoreButton for the redraws to finish.
            m_MoreGamesIndex[nLoopCount] = Random.Range(0, m_MoreGamesList.Length);
            //For중복 For테스트
            if(m_ThisGame == m_MoreGamesIndex[nLoopCount])
            {
                nLoopCount--;
            }
            else
            {
                for(int i = 0; i < nLoopCount; i++)
                {
                    if(m_MoreGamesIndex[nLoopCount] == m_MoreGamesIndex[i])
                    {
                        nLoopCount--;
                    }
                }
            }
        }

        for(int i = 0; i < m_MoreButton.Length; i++)
        {
            Debug.Log(m_MoreGamesIndex[i]);
			m_MoreButton[i].sprite = m_MoreGamesList[m_MoreGamesIndex[i]];
        }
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
    /// nType is a button slot, mapped through m_MoreGamesIndex to the game actually shown on that
    /// button.
    /// </summary>
    public void ClickMoreGamesButton(int nType)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.NOTCONNECTNETWORK);
        }
        else
        {
            Application.OpenURL(m_MoreGamesURLAndroid[m_MoreGamesIndex[nType]]);
            if (PopupPause.instance)
            {
                PopupPause.instance.ChildPopupClose();
            }
            else
            {
                Debug.LogError("PopupPause.instance : null");
            }

            PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);
            Time.timeScale = 1.0f;
        }
    }



	void OnEnable()
	{
        MoreGames();
	}

	void OnDisable()
	{
		
	}
}

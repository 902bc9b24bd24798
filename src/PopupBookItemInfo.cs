/*
 * Fills a fish-book detail popup from one FishData.Param row and a count, and hands its close
 * button off to another object. SetInfo does all the work. It looks up the fish sprite by name in
 * ItemSpriteManager. When the count is zero, it covers the image and picks a feature badge sprite
 * from PopupManager's book item. It then writes the title and six description lines. Each missing
 * reference is logged with Debug.LogError and skipped so the remaining fields still update; only a
 * null pData stops the whole call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBookItemInfo : MonoBehaviour {

    public Image m_BG;
    public Text m_Title;
    public Button m_XButton;

	/// <summary>
	/// Receives the sprite from ItemSpriteManager.instance.m_Fish whose name equals
	/// pData.PopupImage.
	/// </summary>
	public Image ItemImage;
    /// <summary>
    /// Shown only when SetInfo gets a count of zero, hidden for any other count.
    /// </summary>
    public Image m_ItemImageCover;
    /// <summary>
    /// Feature badge: active only for a zero count and a feature that has its own sprite in the
    /// book item's m_FishFeature array.
    /// </summary>
    public Image m_ItemImageText;
	/// <summary>
	/// The six boxes hold, in order: level, feature, world record, world best, my record and my
	/// total. Each is written through its m_DescText field.
	/// </summary>
	public PopupTextBox m_DescText1;
    public PopupTextBox m_DescText2;
    public PopupTextBox m_DescText3;
    public PopupTextBox m_DescText4;
    public PopupTextBox m_DescText5;
    public PopupTextBox m_DescText6;

    /// <summary>
    /// Receives the PopupBookItemInfoClose message when the X button is clicked; this popup never
    /// hides itself.
    /// </summary>
    public GameObject m_MessageTarget;


	void Awake()
	{
	}

	void Start()
	{
		
	}

	/// <summary>
	/// nCount is printed as "My Total". It also decides whether the cover and badge show, whether
	/// "My Record" is zero, and scales "World Best".
	/// </summary>
	public void SetInfo(FishData.Param pData, int nCount)
	{
        if (pData == null)
        {
            Debug.LogError("pData : null");
            return;
        }

        // The sprite lookup and the cover/badge step are independent, so a failed lookup still
        // lets the rest of the popup fill in.
        if (ItemImage)
        {
            if (ItemSpriteManager.instance)
            {
                if (ItemSpriteManager.instance.m_Fish != null)
                {
                    if (ItemSpriteManager.instance.m_Fish.Length > 0)
                    {
                        // Linear search that takes the first sprite whose name matches exactly. If
                        // nothing matches, ItemImage.sprite keeps whatever it held before.
                        for (int i = 0; i < ItemSpriteManager.instance.m_Fish.Length; i++)
                        {
                            if (ItemSpriteManager.instance.m_Fish[i].name == pData.PopupImage)
                            {
                                ItemImage.sprite = ItemSpriteManager.instance.m_Fish[i];
                                break;
                            }
                        }
                        
                    }
                    else
                    {
                        Debug.LogError("ItemSpriteManager.instance.m_Fish.Length : 0");
                    }
                }
                else
                {
                    Debug.LogError("ItemSpriteManager.instance.m_Fish : null");
                }
            }
            else
            {
                Debug.LogError("ItemSpriteManager.instance : null");
            }
        }
        else
        {
            Debug.LogError("ItemImage : null");
        }


        // A count of zero shows the cover plus a feature badge; any other count hides both.
        if (nCount == 0)
        {
            if (m_ItemImageCover)
            {
                m_ItemImageCover.gameObject.SetActive(true);
            }
            else
            {
                Debug.LogError("m_ItemImageCover : null");
            }

            if (m_ItemImageText)
            {
                if (PopupManager.instance)
                {
                    if (PopupManager.instance.m_PopupBook)
                    {
                        if (PopupManager.instance.m_PopupBook.m_PopupBookItem)
                        {
                            if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature != null)
                            {
                                // Only non-emptiness is checked here, but every case below indexes
                                // the array by a PopupBookItem.FISHFEATURE value, so the array
                                // must have a slot for each value used.
                                if (0 < PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature.Length)
                                {
                                    if (m_ItemImageText)
                                    {
                                        // Lower-casing makes the match case-insensitive, e.g.
                                        // "Wild X2" becomes "wild x2" and selects the WILD2
                                        // sprite. A feature that matches no case leaves the
                                        // badge's active state and sprite as they were.
                                        switch (pData.FishFeature.ToLower())
                                        {
                                            // These three features have no badge, so it is hidden
                                            // for them.
                                            case "crap":
                                            case "general":
                                            case "bonus":
                                                m_ItemImageText.gameObject.SetActive(false);
                                                break;
                                            // Every badge case follows the same steps: activate
                                            // the badge, then copy the sprite if its slot is set.
                                            // An empty slot is logged and the badge stays visible
                                            // with its previous sprite.
                                            case "wild":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD] : null");
                                                }
                                                break;
                                            case "wild x2":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD2])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD2];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD2] : null");
                                                }
                                                break;
                                            case "wild x3":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD3])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD3];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.WILD3] : null");
                                                }
                                                break;
                                            case "big":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG] : null");
                                                }
                                                break;
                                            case "big x2":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG2])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG2];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG2] : null");
                                                }
                                                break;
                                            case "big x3":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG3])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG3];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.BIG3] : null");
                                                }
                                                break;
                                            case "target":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.TARGET])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.TARGET];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.TARGET] :null");
                                                }
                                                break;
                                            case "special":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.SPECIAL])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.SPECIAL];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.SPECIAL] : null");
                                                }
                                                break;
                                            case "unique":
                                                m_ItemImageText.gameObject.SetActive(true);
                                                if (PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.UNIQUE])
                                                {
                                                    m_ItemImageText.sprite = PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.UNIQUE];
                                                }
                                                else
                                                {
                                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature[(int)PopupBookItem.FISHFEATURE.UNIQUE] : null");
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("m_ItemImageText : null");
                                    }
                                }
                                else
                                {
                                    Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature.Length : 0");
                                }
                            }
                            else
                            {
                                Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem.m_FishFeature : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("PopupManager.instance.m_PopupBook.m_PopupBookItem : null");
                        }
                    }
                    else
                    {
                        Debug.LogError("PopupManager.instance.m_PopupBook : null");
                    }
                }
                else
                {
                    Debug.LogError("PopupManager.instance : null");
                }
            }
            else
            {
                Debug.LogError("m_ItemImageText : null");
            }
        }
        else
        {
            // With a non-zero count, the cover and badge are hidden whatever the feature is.
            if (m_ItemImageCover)
            {
                m_ItemImageCover.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("m_ItemImageCover : null");
            }

            if (m_ItemImageText)
            {
                m_ItemImageText.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("m_ItemImageText : null");
            }
        }

        if (m_Title)
        {
            m_Title.text = pData.ENG_FishName;
        }
        else
        {
            Debug.LogError("m_Title : null");
        }


        if (m_DescText1)
        {
			// A level of -1 is shown as "None" instead of the number.
			if(pData.FishLevel == -1)
			{
				m_DescText1.m_DescText.text = "Fish Level : None";
			}
			else
			{
				m_DescText1.m_DescText.text = string.Format("Fish Level : {0}", pData.FishLevel);
			}
        }
        else
        {
            Debug.LogError("m_DescText1 : null");
        }

        if (m_DescText2)
        {
			m_DescText2.m_DescText.text = string.Format("Feature : {0}", pData.FishFeature);
        }
        else
        {
            Debug.LogError("m_DescText2 : null");
        }

        if (m_DescText3)
        {
            // Shows 1.5 times LengthN_Max. The "###.##" format keeps at most two decimals and
            // drops trailing zeros, e.g. 10.2 gives 15.3, so the line reads "World Record : 15.3
            // in", and 12.345 gives 18.5175, shown as "18.52".
            m_DescText3.m_DescText.text = string.Format("World Record : {0} in", (pData.LengthN_Max * 1.5f).ToString("###.##"));
        }
        else
        {
            Debug.LogError("m_DescText3 : null");
        }

        if (m_DescText4)
        {
			// Derived only from the count, e.g. a count of 3 shows "World Best : 36" and 0 shows
			// 0.
			m_DescText4.m_DescText.text = string.Format("World Best : {0}", nCount*12);
        }
        else
        {
            Debug.LogError("m_DescText4 : null");
        }

        if (m_DescText5)
        {
            // A zero count forces "0 in". Otherwise LengthN_Max is shown without the 1.5 factor,
            // so 10.2 shows here as "10.2" against 15.3 for the world record.
            if(nCount == 0)
            {
                m_DescText5.m_DescText.text = "My Record : 0 in";
            }
            else
            {
                m_DescText5.m_DescText.text = string.Format("My Record : {0} in", pData.LengthN_Max.ToString("###.##"));
            }
        }
        else
        {
            Debug.LogError("m_DescText5 : null");
        }

        if (m_DescText6)
        {
            if(nCount == 0)
            {
                m_DescText6.m_DescText.text = "My Total : 0";
            }
            else
            {
                m_DescText6.m_DescText.text = string.Format("My Total : {0}", nCount);
            }
        }
        else
        {
            Debug.LogError("m_DescText6 : null");
        }
    }

	void Update()
	{
		
	}

	/// <summary>
	/// The button sound plays only after the message is sent, so it stays silent when
	/// m_MessageTarget is unset.
	/// </summary>
	public void ClickXButton()
	{
        if (m_MessageTarget)
        {
            m_MessageTarget.SendMessage("PopupBookItemInfoClose");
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
            Debug.Log("m_MessageTarget : null");
        }
	}



	void OnEnable()
	{
		
	}

	void OnDisable()
	{
		
	}
}

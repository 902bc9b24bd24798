/*
 * Builds a bait shop popup. It clones one grid item per row of the loaded bait table, pairs row i
 * with saved inventory slot i, and shows a five-line description of the selected bait.
 * InitBaitInfo is the entry point and retries every 0.1 seconds until the save and table
 * singletons exist; InitBaitList then builds the views and starts on the worn bait. m_SelectIndex
 * links SetBaitInfo, ClickSelectItem and BuyBait, and the sprite SetBaitInfo puts on
 * m_BuyUseButton tells BuyBait whether to buy or close. SetFishingMainBGBaitInfo copies the worn
 * bait to the main fishing screen, and BuyBaitItem animates the coin label.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Keeps no bait data of its own beyond the built views and the selection. Bait rows come from
/// LoadDataTable, and stock, coins and the worn index come from GameSaveData.
/// </summary>
public class PopupBaitInfo : MonoBehaviour
{
    public Image m_BG = null;
    public Button m_XButton = null;
    public Text m_Title = null;

    // FishingBait
    public ScrollRect m_PopupBaitScroll = null;
    public GridLayoutGroup m_PopupBaitGrid = null;
    /// <summary>
    /// Template that InitBaitList clones once per bait row. It is switched on for cloning and off
    /// again afterwards, so only the clones stay active.
    /// </summary>
    public PopupBaitItem m_PopupBaitItem = null;
    /// <summary>
    /// Scratch reference to the clone being set up in the current pass of InitBaitList's loop.
    /// </summary>
    PopupBaitItem m_PopupBaitItemTemp = null;
    /// <summary>
    /// Built views keyed 0 to n-1, where key i is also the bait table row and the
    /// GameSaveData.m_BaitInven slot for that bait. Other methods index it with m_SelectIndex or
    /// the worn index, so those must stay below Count. It stays null until InitBaitList builds it.
    /// </summary>
    public Dictionary<int, PopupBaitItem> m_ViewItems = null;

    // Desc Text
    public PopupTextBox m_DescText1 = null;
    /// <summary>
    /// Filled by SetBaitInfo with the bait level, as "Bait Level : n".
    /// </summary>
    public PopupTextBox m_DescText2 = null;
    /// <summary>
    /// Filled by SetBaitInfo with the price, or with Free when the price is 0 or -1.
    /// </summary>
    public PopupTextBox m_DescText3 = null;
    /// <summary>
    /// Filled by SetBaitInfo with the two favorite fish fields of the row.
    /// </summary>
    public PopupTextBox m_DescText4 = null;
    /// <summary>
    /// Filled by SetBaitInfo with either the amount a purchase adds or the current stock, next to
    /// the matching buy or use sprite.
    /// </summary>
    public PopupTextBox m_DescText5 = null;

    // Buy Use
    public Image m_BuyUseButton = null;
    /// <summary>
    /// Shows the player's coins. OnEnable sets it directly, and BuyBaitItem sets it to the old
    /// total before its tween runs.
    /// </summary>
    public Text m_CoinValue = null;
    /// <summary>
    /// Tween component that animates the coin text to a new string; BuyBaitItem rewinds, rebuilds
    /// and replays it on every coin change.
    /// </summary>
    public DOTweenAnimation m_CoinValueText = null;
    /// <summary>
    /// Index 0 is the buy sprite and index 1 the use sprite. BuyBait compares m_BuyUseButton's
    /// current sprite with these by reference to pick its action, so the two entries need to be
    /// distinct sprites.
    /// </summary>
    public Sprite[] m_BuyUseSprite = null;

    /// <summary>
    /// Scratch holder for the row handed to SetItem in InitBaitList; it is reset to null after each
    /// item.
    /// </summary>
    private BaitData.Param m_BaitDataTemp = null;
    /// <summary>
    /// This is the bait shown in the description: the worn bait when the list is built, then the
    /// one last clicked. BuyBait acts on this index.
    /// </summary>
    int m_SelectIndex = 0;

    void Awake()
    {
    }

    /// <summary>
    /// Builds the views only when the template and table exist, the row count equals the inventory
    /// length and there is at least one row; on a count mismatch it logs both numbers and builds
    /// nothing. GameSaveData.instance is read here without its own check, so InitBaitInfo, which
    /// checks it, is the path in. Every path ends with BuyBaitItem(0).
    /// </summary>
    public void InitBaitList()
    {
        if ((null != m_PopupBaitItem) && (null != LoadDataTable.instance) && (null != LoadDataTable.instance.m_BaitData) && (null != LoadDataTable.instance.m_BaitData.param))
        {
            // View i is paired with inventory slot i, so the two lengths must match. For example,
            // 8 table rows and 7 slots log the mismatch and build nothing.
            if (LoadDataTable.instance.m_BaitData.param.Count == GameSaveData.instance.m_BaitInven.Length)
            {
                if (0 < LoadDataTable.instance.m_BaitData.param.Count)
                {
                    // The template is switched on before cloning so every clone starts active; it
                    // is switched off again once the loop ends.
                    if (m_PopupBaitItem) m_PopupBaitItem.gameObject.SetActive(true);
                    else
                    {
                        Debug.LogError("m_PopupBaitItem : null");
                        return;
                    }


                    // A fresh dictionary on each build, filled in table order.
                    m_ViewItems = new Dictionary<int, PopupBaitItem>();
                    for (int i = 0; i < LoadDataTable.instance.m_BaitData.param.Count; i++)
                    {
                        m_BaitDataTemp = new BaitData.Param();
                        m_PopupBaitItemTemp = null;

                        m_PopupBaitItemTemp = Instantiate(m_PopupBaitItem) as PopupBaitItem;
                        // The key is the count before adding, so it starts at 0 and always equals
                        // i. The following lines rely on this when they read the clone back as
                        // m_ViewItems[i].
                        m_ViewItems.Add(m_ViewItems.Count, m_PopupBaitItemTemp);

                        // Naming each clone by its index lists the clones in the hierarchy in
                        // table order.
                        m_ViewItems[i].name = i.ToString();

                        // SetParent keeps the world transform by default, so the local rotation
                        // and scale are reset afterwards to fit the grid's space.
                        m_ViewItems[i].transform.SetParent(m_PopupBaitGrid.transform);
                        m_ViewItems[i].transform.localEulerAngles = Vector3.zero;
                        m_ViewItems[i].transform.localScale = Vector3.one;

                        // A null row stops the build at that point. Earlier clones remain, the
                        // template stays active, and no selection or main-screen update happens.
                        if (null != LoadDataTable.instance.m_BaitData.param[i]) m_BaitDataTemp = LoadDataTable.instance.m_BaitData.param[i];
                        else
                        {
                            Debug.LogError("LoadDataTable.instance.m_BaitData.param[i] : null");
                            return;
                        }

                        // Each view receives its table row and the save slot with the same index.
                        m_ViewItems[i].SetItem(m_BaitDataTemp, GameSaveData.instance.m_BaitInven[i]);

                        m_BaitDataTemp = null;
                    }

                    // Hides the template once all clones exist. This step is not reached when the
                    // loop returns early.
                    m_PopupBaitItem.gameObject.SetActive(false);

                    // The selection, highlight and description start on the bait that is already
                    // worn.
                    if (GameSaveData.instance)
                    {
                        m_SelectIndex = GameSaveData.instance.m_WearBaitIndex;
                        // SetBaitInfo's outer check reads m_ViewItems[m_SelectIndex], which is why
                        // m_SelectIndex is set before the call.
                        SetBaitInfo(m_SelectIndex);
                    }
                    // Runs after the views exist because its icon lookup reads m_ViewItems at the
                    // worn index.
                    SetFishingMainBGBaitInfo();
                }
            }
            else
            {
                Debug.LogError(string.Format("LoadDataTable.instance.m_BaitData.param.Count : {0}, GameSaveData.instance.m_BaitInven.Length : {1}", LoadDataTable.instance.m_BaitData.param.Count, GameSaveData.instance.m_BaitInven.Length));
            }
        }

        // Runs on every path, even when nothing was built. With 0 it sets the coin label to the
        // current total and replays the tween toward the value SetCoin(0) returns.
        BuyBaitItem(0);
    }

    /// <summary>
    /// Builds the list once both singletons exist. Otherwise it logs and tries again 0.1 seconds
    /// later through GameSaveDatainstanceCheck, repeating until they appear.
    /// </summary>
    public void InitBaitInfo()
    {
        if ((null != GameSaveData.instance) && (null != LoadDataTable.instance))
        {
            InitBaitList();
        }
        else
        {
            Debug.LogError("GameSaveData.instance : null or LoadDataTable.instance : null");
            // The coroutine is started by its name string, so renaming GameSaveDatainstanceCheck
            // needs this string changed too; Unity only reports a wrong name at run time.
            StartCoroutine("GameSaveDatainstanceCheck");
        }
    }

    /// <summary>
    /// Waits 0.1 seconds and re-enters InitBaitInfo, which either builds the list or schedules
    /// another wait; together they form the retry loop.
    /// </summary>
    IEnumerator GameSaveDatainstanceCheck()
    {
        yield return new WaitForSeconds(0.1f);

        InitBaitInfo();
    }

    /// <summary>
    /// Makes Index the selection and shows its description. The bait is also worn and copied to the
    /// main screen, but only when the view's m_ItemClose and m_ItemPrice graphics are both
    /// inactive, the state BuyBait leaves after a purchase. Index must be a key of m_ViewItems, or
    /// the dictionary lookup throws KeyNotFoundException.
    /// </summary>
    void ClickSelectItem(int Index)
    {
        m_SelectIndex = Index;

        // SetBaitInfo may already wear this bait when its stock is nonzero; the checks below
        // decide whether the main-screen icon changes.
        SetBaitInfo(m_SelectIndex);

        if (m_ViewItems[m_SelectIndex])
        {
            if (null == m_ViewItems[m_SelectIndex].m_ItemClose)
            {
                Debug.LogError("(m_ViewItems[m_SelectIndex].m_ItemClose : null");
                return;
            }
            else if (null == m_ViewItems[m_SelectIndex].m_ItemPrice)
            {
                Debug.LogError("m_ViewItems[m_SelectIndex].m_ItemPrice : null");
                return;
            }
            else
            {
                // If either graphic is active, the method ends after the selection and description
                // change.
                if ((!m_ViewItems[m_SelectIndex].m_ItemClose.IsActive()) && (!m_ViewItems[m_SelectIndex].m_ItemPrice.IsActive()))
                {
                    if (FishingScene.instance)
                    {
                        if (FishingScene.instance.m_FishingMainBG)
                        {
                            if (FishingScene.instance.m_FishingMainBG.m_BaitIcon)
                            {
                                if (ItemSpriteManager.instance)
                                {
                                    if (null != ItemSpriteManager.instance.m_Bait)
                                    {
                                        if (0 < ItemSpriteManager.instance.m_Bait.Length)
                                        {
                                            // The icon is found by matching the row's
                                            // ResourcesIcon against sprite names, and the first
                                            // match stops the loop. With no match, the icon is
                                            // left as it was and this method wears nothing.
                                            for (int i = 0; i < ItemSpriteManager.instance.m_Bait.Length; i++)
                                            {
                                                if (m_ViewItems[m_SelectIndex].m_BaitData.ResourcesIcon == ItemSpriteManager.instance.m_Bait[i].name)
                                                {
                                                    FishingScene.instance.m_FishingMainBG.m_BaitIcon.sprite = ItemSpriteManager.instance.m_Bait[i];

                                                    if (GameSaveData.instance)
                                                    {
                                                        // Wearing is saved before the refresh because
                                                        // SetFishingMainBGBaitInfo reads
                                                        // GameSaveData.instance.m_WearBaitIndex.
                                                        GameSaveData.instance.SetWearBait(m_SelectIndex);

                                                        SetFishingMainBGBaitInfo();
                                                    }
                                                    else
                                                    {
                                                        Debug.LogError("GameSaveData.instance : null");
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("ItemSpriteManager.instance.m_Bait.Length : 0");
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("ItemSpriteManager.instance.m_Bait : null");
                                    }
                                }
                                else
                                {
                                    Debug.LogError("ItemSpriteManager.instance : null");
                                }
                            }
                            else
                            {
                                Debug.LogError("FishingScene.instance.m_FishingMainBG.m_BaitIcon : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
                        }
                    }
                    else
                    {
                        Debug.LogError("FishingScene.instance : null");
                    }
                }
            }
        }
        else
        {
            Debug.LogError("m_ViewItems[m_SelectIndex] : null");
        }
    }

    /// <summary>
    /// Moves the highlight to nIndex and fills the five description lines from that view's row and
    /// stock. The outer check reads the view at m_SelectIndex rather than nIndex, so callers set
    /// m_SelectIndex first; all three callers in this class pass m_SelectIndex itself. A
    /// highlighted view whose stock is nonzero, -1 included, also becomes the worn bait.
    /// </summary>
    public void SetBaitInfo(int nIndex)
    {
        if (m_ViewItems[m_SelectIndex].m_ItemSelect)
        {
            if (null != m_ViewItems)
            {
                if (0 < m_ViewItems.Count)
                {
                    // Every highlight is turned off first, so afterwards only nIndex's highlight
                    // is turned back on.
                    for (int i = 0; i < m_ViewItems.Count; i++)
                    {
                        if (null != m_ViewItems[i])
                        {
                            if (m_ViewItems[i].m_ItemSelect)
                            {
                                m_ViewItems[i].m_ItemSelect.gameObject.SetActive(false);
                            }
                            else
                            {
                                Debug.LogError("m_ViewItems[i].m_ItemSelect : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("m_ViewItems[i] : null");
                        }
                    }
                }
                else
                {
                    Debug.LogError("m_ViewItems.Count : 0");
                }
            }
            else
            {
                Debug.LogError("m_ViewItems : null");
            }

            if (m_ViewItems[nIndex])
            {
                if (m_ViewItems[nIndex].m_ItemSelect)
                {
                    m_ViewItems[nIndex].m_ItemSelect.gameObject.SetActive(true);

                    // A stock of 0 leaves the current worn bait unchanged; any other count, -1
                    // included, wears this bait as soon as it is highlighted.
                    if (null != m_ViewItems[nIndex].m_Inven)
                    {
                        if (0 != m_ViewItems[nIndex].m_Inven.m_BaitHaveCount)
                        {
                            if (GameSaveData.instance)
                            {
                                GameSaveData.instance.SetWearBait(nIndex);
                            }
                            else
                            {
                                Debug.LogError("GameSaveData.instance : null");
                            }
                        }
                    }
                    else
                    {
                        Debug.LogError(string.Format("m_ViewItems[{0}].m_Inven : null", nIndex));
                    }
                }
                else
                {
                    Debug.LogError(string.Format("m_ViewItems[{0}].m_ItemSelect : null", nIndex));
                }
            }
            else
            {
                Debug.LogError(string.Format("m_ViewItems[{0}]", nIndex));
            }
        }
        else
        {
            Debug.LogError(string.Format("m_ViewItems[{0}].m_ItemSelect : null", nIndex));
        }

        // m_DescText1
        if (m_DescText1)
        {
            if (m_DescText1.m_DescText)
            {
                if (null != m_ViewItems[nIndex].m_BaitData)
                {
                    // The name is printed as stored; for example, ENG_BaitName "Worm" gives
                    // "FIshing Bait Name : Worm".
                    m_DescText1.m_DescText.text = string.Format("FIshing Bait Name : {0}", m_ViewItems[nIndex].m_BaitData.ENG_BaitName);
                }
                else
                {
                    Debug.LogError("m_ViewItems[nIndex].m_BaitData : null");
                }
            }
            else
            {
                Debug.LogError("m_DescText1.m_DescText : null");
            }
        }
        else
        {
            Debug.LogError("m_DescText1 : null");
        }

        // m_DescText2
        if (m_DescText2)
        {
            if (m_DescText2.m_DescText)
            {
                if (null != m_ViewItems[nIndex].m_BaitData)
                {
                    m_DescText2.m_DescText.text = string.Format("Bait Level : {0}", m_ViewItems[nIndex].m_BaitData.BaitLevel);
                }
                else
                {
                    Debug.LogError("m_ViewItems[nIndex].m_BaitData : null");
                }
            }
            else
            {
                Debug.LogError("m_DescText2.m_DescText : null");
            }
        }
        else
        {
            Debug.LogError("m_DescText2 : null");
        }

        // m_DescText3
        if (m_DescText3)
        {
            if (m_DescText3.m_DescText)
            {
                    if (m_ViewItems[nIndex].m_BaitData != null)
                    {
                    // A price of 0 or -1 reads as Free. Any other value is printed as stored; for
                    // example, 150 gives "Bait Price : 150 Coins".
                    if (m_ViewItems[nIndex].m_BaitData.CoinPrice == 0 || m_ViewItems[nIndex].m_BaitData.CoinPrice == -1)
                        m_DescText3.m_DescText.text = "Bait Price : Free";
                    else
                        m_DescText3.m_DescText.text = string.Format("Bait Price : {0} Coins", m_ViewItems[nIndex].m_BaitData.CoinPrice);
                    }
                    else
                    {
                        Debug.LogError("m_ViewItems[nIndex].m_RodDataInfo : null");
                    }
            }
            else
            {
                Debug.LogError("m_DescText3.m_DescText : null");
            }
        }
        else
        {
            Debug.LogError("m_DescText3 : null");
        }

        
        // m_DescText4
        if (m_DescText4)
        {
            if (m_DescText4.m_DescText)
            {
                if (null != m_ViewItems[nIndex].m_BaitData)
                {
                    // Both favorite fish fields are printed as stored, separated by a comma.
                    m_DescText4.m_DescText.text = string.Format("Favorite Fish : {0}, {1}", m_ViewItems[nIndex].m_BaitData.FavoriteFish1, m_ViewItems[nIndex].m_BaitData.FavoriteFish2);
                }
                else
                {
                    Debug.LogError("m_ViewItems[nIndex].m_RodDataInfo : null");
                }
            }
            else
            {
                Debug.LogError("m_DescText4.m_DescText : null");
            }
        }
        else
        {
            Debug.LogError("m_DescText4 : null");
        }
        

        // m_DescText5
        if (m_DescText5)
        {
            if (m_DescText5.m_DescText)
            {
                if (m_BuyUseButton)
                {
                    // This line also sets the sprite BuyBait reads. A KeepCount of -1 shows Free
                    // with the use sprite. Otherwise a stock of 0 shows the KeepCount a purchase
                    // adds with the buy sprite, for example "Buy Count : 10". Any other stock
                    // shows itself with the use sprite, for example "Keep Count : 10" after that
                    // purchase.
                    if (m_ViewItems[nIndex].m_BaitData.KeepCount == -1)
                    {
                        m_DescText5.m_DescText.text = "Keep Count : Free";

                        m_BuyUseButton.sprite = m_BuyUseSprite[1];
                    }
                    else
                    {

                        if (GameSaveData.instance)
                        {
                            if (null != GameSaveData.instance.m_BaitInven)
                            {
                                if (null != GameSaveData.instance.m_BaitInven[nIndex])
                                {
                                    if (0 == GameSaveData.instance.m_BaitInven[nIndex].m_BaitHaveCount)
                                    {
                                        m_DescText5.m_DescText.text = string.Format("Buy Count : {0}", m_ViewItems[nIndex].m_BaitData.KeepCount);

                                        m_BuyUseButton.sprite = m_BuyUseSprite[0];
                                    }
                                    else
                                    {
                                        m_DescText5.m_DescText.text = string.Format("Keep Count : {0}", GameSaveData.instance.m_BaitInven[nIndex].m_BaitHaveCount);

                                        m_BuyUseButton.sprite = m_BuyUseSprite[1];
                                    }
                                }
                                else
                                {
                                    Debug.LogError("GameSaveData.instance.m_BaitInven[nIndex] : null");
                                }
                            }
                            else
                            {
                                Debug.LogError("GameSaveData.instance.m_BaitInven : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("GameSaveData.instance : null");
                        }
                    }
                }
                else
                {
                    Debug.LogError("m_BuyUseButton : null");
                }
            }
            else
            {
                Debug.LogError("m_DescText5.m_DescText : null");
            }
        }
        else
        {
            Debug.LogError("m_DescText5 : null");
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Closes the popup by asking PopupManager for the OFF state and plays the close sound. Without
    /// a PopupManager it only logs, and no sound plays.
    /// </summary>
    public void ClickXButton()
    {
        if (PopupManager.instance)
        {
            PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);

            if (SoundManager.instance)
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.CLOSE, true);
            else
                Debug.Log("SoundManager.instance : null");
        }
        else
            Debug.Log("PopupManager.instance : null");
    }

    /// <summary>
    /// Acts on m_SelectIndex according to the sprite SetBaitInfo last put on m_BuyUseButton. The
    /// buy sprite purchases the bait, the use sprite closes the popup like the X button, and any
    /// other sprite does nothing.
    /// </summary>
    public void BuyBait()
    {
        if (m_BuyUseButton.sprite == m_BuyUseSprite[0])
        {
            if (GameSaveData.instance)
            {
                if (null != m_ViewItems)
                {
                    if (0 < m_ViewItems.Count)
                    {
                        if (null != m_ViewItems[m_SelectIndex])
                        {
                            if (null != m_ViewItems[m_SelectIndex].m_BaitData)
                            {
                                // With too few coins it opens the NEEDMORECOINS popup and returns
                                // before any coin, stock or view changes. For example, 100 coins
                                // against a price of 150 stops here, while exactly 150 goes on.
                                if (GameSaveData.instance.m_Coins < m_ViewItems[m_SelectIndex].m_BaitData.CoinPrice)
                                {
                                    if (PopupManager.instance)
                                        PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.NEEDMORECOINS);
                                    else
                                        Debug.LogError("PopupManager.instance : null");

                                    return;
                                }

                                // The negated price is cast to uint under C#'s default unchecked
                                // arithmetic, so a price of 150 reaches BuyBaitItem as 4294967146
                                // (2^32 - 150). BuyBaitItem hands that value to SetCoin and
                                // animates the label toward the result.
                                BuyBaitItem((uint)(-m_ViewItems[m_SelectIndex].m_BaitData.CoinPrice));    
                            }
                            else
                            {
                                Debug.LogError(string.Format("m_ViewItems[{0}].m_BaitData : null", m_SelectIndex));
                            }
                        }
                        else
                        {
                            Debug.LogError(string.Format("m_ViewItems[{0}] : null", m_SelectIndex));
                        }
                    }
                    else
                    {
                        Debug.LogError("m_ViewItems.Count : 0");
                    }
                }
                else
                {
                    Debug.LogError("m_ViewItems : null");
                }
            }
            else
            {
                Debug.LogError("GameSaveData.instance : null");
            }
           
            // Hiding m_ItemClose and m_ItemPrice on the bought view is what lets ClickSelectItem
            // wear it on later clicks.
            if (m_ViewItems[m_SelectIndex])
            {
                if (m_ViewItems[m_SelectIndex].m_ItemClose)
                {
                    if (m_ViewItems[m_SelectIndex].m_ItemClose.IsActive())
                    {
                        m_ViewItems[m_SelectIndex].m_ItemClose.gameObject.SetActive(false);
                    }
                }
                else
                {
                    Debug.LogError("m_ViewItems[m_SelectIndex].m_ItemClose : null");
                }

                if (m_ViewItems[m_SelectIndex].m_ItemPrice)
                {
                    if (m_ViewItems[m_SelectIndex].m_ItemPrice.IsActive())
                    {
                        m_ViewItems[m_SelectIndex].m_ItemPrice.gameObject.SetActive(false);
                    }
                }
                else
                {
                    Debug.LogError("m_ViewItems[m_SelectIndex].m_ItemPrice : null");
                }

                if (SceneManager.instance)
                {
                    // SetGold receives the signed negative price, for example -150 for a price of
                    // 150.
                    SceneManager.instance.SetGold(-m_ViewItems[m_SelectIndex].m_BaitData.CoinPrice);
                }
                else
                {
                    Debug.LogError("SceneManager.instance : null");
                }
            }
            else
            {
                Debug.LogError("m_ViewItems[m_SelectIndex] : null");
            }

            if (FishingScene.instance)
            {
                if (FishingScene.instance.m_FishingMainBG)
                {
                    if (FishingScene.instance.m_FishingMainBG.m_BaitIcon)
                    {
                        if (ItemSpriteManager.instance)
                        {
                            if (null != ItemSpriteManager.instance.m_Bait)
                            {
                                if (0 < ItemSpriteManager.instance.m_Bait.Length)
                                {
                                    // Same icon lookup as in ClickSelectItem. The first sprite
                                    // whose name equals ResourcesIcon is shown and the bait is
                                    // worn, and the KeepCount stock is added only when such a
                                    // sprite exists.
                                    for (int i = 0; i < ItemSpriteManager.instance.m_Bait.Length; i++)
                                    {
                                        if (m_ViewItems[m_SelectIndex].m_BaitData.ResourcesIcon == ItemSpriteManager.instance.m_Bait[i].name)
                                        {
                                            FishingScene.instance.m_FishingMainBG.m_BaitIcon.sprite = ItemSpriteManager.instance.m_Bait[i];

                                            if (GameSaveData.instance)
                                            {
                                                // The bought bait is worn before its stock is added
                                                // and the main screen refreshed, since the refresh
                                                // reads the worn index.
                                                GameSaveData.instance.SetWearBait(m_SelectIndex);

                                                if (LoadDataTable.instance)
                                                {
                                                    if (LoadDataTable.instance.m_BaitData)
                                                    {
                                                        if (null != LoadDataTable.instance.m_BaitData.param)
                                                        {
                                                            if (null != LoadDataTable.instance.m_BaitData.param[m_SelectIndex])
                                                            {
                                                                // A purchase adds the table's KeepCount for this
                                                                // bait to its stock.
                                                                GameSaveData.instance.SetBaitValue(m_SelectIndex, LoadDataTable.instance.m_BaitData.param[m_SelectIndex].KeepCount);
                                                            }
                                                            else
                                                            {
                                                                Debug.LogError("LoadDataTable.instance.m_BaitData.param[m_SelectIndex] : null");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Debug.LogError("LoadDataTable.instance.m_BaitData.param : null");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Debug.LogError("LoadDataTable.instance.m_BaitData : null");
                                                    }
                                                }
                                                else
                                                {
                                                    Debug.LogError("LoadDataTable.instance : null");
                                                }

                                                // Refreshed after the stock change so the main
                                                // screen shows the new count.
                                                SetFishingMainBGBaitInfo();
                                            }
                                            else
                                            {
                                                Debug.LogError("GameSaveData.instance : null");
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    Debug.LogError("ItemSpriteManager.instance.m_Bait.Length : 0");
                                }
                            }
                            else
                            {
                                Debug.LogError("ItemSpriteManager.instance.m_Bait : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("ItemSpriteManager.instance : null");
                        }
                    }
                    else
                    {
                        Debug.LogError("FishingScene.instance.m_FishingMainBG.m_BaitIcon : null");
                    }
                }
                else
                {
                    Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
                }
            }
            else
            {
                Debug.LogError("FishingScene.instance : null");
            }

            // The description and the button now show the bought stock and the use sprite, so a
            // second press uses the bait instead of buying it again.
            SetBaitInfo(m_SelectIndex);

            // Button Sound Effect
            if (SoundManager.instance)
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.BTN, true);
            else
                Debug.Log("SoundManager.instance : null");
        }

        else if (m_BuyUseButton.sprite == m_BuyUseSprite[1])
        {
            // The use sprite only closes the popup with the close sound, the same as ClickXButton.
            if (PopupManager.instance)
            {
                PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);

                if (SoundManager.instance)
                    SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.CLOSE, true);
                else
                    Debug.Log("SoundManager.instance : null");
            }
            else
                Debug.Log("PopupManager.instance : null");
        }
    }

    /// <summary>
    /// Each time the popup is enabled, the coin label is set straight to the value SetCoin(0)
    /// returns, with no tween.
    /// </summary>
    private void OnEnable()
    {
        if (GameSaveData.instance)
        {
            if (m_CoinValue)
            {
                m_CoinValue.text = GameSaveData.instance.SetCoin(0).ToString();
            }            
        }
        else
        {
            Debug.LogError("GameSaveData.instance : null");
        }  
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Takes one from the worn bait's stock by passing -1 to SetBaitValue, the same call a purchase
    /// uses to add KeepCount. Bait index 0 returns first, so its stock is never reduced here.
    /// </summary>
    public void UseBait()
    {
        if (GameSaveData.instance.m_WearBaitIndex == 0)
            return;

        if (GameSaveData.instance)
            GameSaveData.instance.SetBaitValue(GameSaveData.instance.m_WearBaitIndex, -1);
        else
            Debug.LogError("GameSaveData.instance : null");
    }

    /// <summary>
    /// Copies the worn bait to the main fishing screen: its table level as "Lv.n" (BaitLevel 3
    /// gives "Lv.3"), its stock and its icon. The icon lookup reads m_ViewItems at the worn index,
    /// so InitBaitList must have built the views first.
    /// </summary>
    public void SetFishingMainBGBaitInfo()
    {
        if (LoadDataTable.instance)
        {
            if (null != LoadDataTable.instance.m_BaitData)
            {
                if (null != LoadDataTable.instance.m_BaitData.param)
                {
                    if (null != LoadDataTable.instance.m_BaitData.param[GameSaveData.instance.m_WearBaitIndex])
                    {
                        if (FishingScene.instance)
                        {
                            if (FishingScene.instance.m_FishingMainBG)
                            {
                                if (FishingScene.instance.m_FishingMainBG.m_BaitLevelText)
                                {
                                    FishingScene.instance.m_FishingMainBG.m_BaitLevelText.text = string.Format("Lv.{0}", LoadDataTable.instance.m_BaitData.param[GameSaveData.instance.m_WearBaitIndex].BaitLevel);
                                }
                                else
                                {
                                    Debug.LogError("FishingScene.instance.m_FishingMainBG.m_BaitLevelText : null");
                                }

                                if (null != GameSaveData.instance.m_BaitInven)
                                {
                                    if (null != GameSaveData.instance.m_BaitInven[GameSaveData.instance.m_WearBaitIndex])
                                    {
                                        if (FishingScene.instance.m_FishingMainBG.m_BaitText)
                                        {
                                            // A stock of -1 shows the word BAIT instead of a
                                            // number; any other count, 0 included, is shown as
                                            // stored.
                                            if (GameSaveData.instance.m_BaitInven[GameSaveData.instance.m_WearBaitIndex].m_BaitHaveCount == -1)
                                                FishingScene.instance.m_FishingMainBG.m_BaitText.text = "BAIT";
                                            else
                                                FishingScene.instance.m_FishingMainBG.m_BaitText.text = GameSaveData.instance.m_BaitInven[GameSaveData.instance.m_WearBaitIndex].m_BaitHaveCount.ToString();
                                        }
                                        else
                                        {
                                            Debug.LogError("FishingScene.instance.m_FishingMainBG.m_BaitText : null");
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError(string.Format("GameSaveData.instance.m_BaitInven[{0}] : null", GameSaveData.instance.m_WearBaitIndex));
                                    }
                                }
                                else
                                {
                                    Debug.LogError("GameSaveData.instance.m_BaitInven : null");
                                }

                                if (ItemSpriteManager.instance)
                                {
                                    if (null != ItemSpriteManager.instance.m_Bait)
                                    {
                                        if (0 < ItemSpriteManager.instance.m_Bait.Length)
                                        {
                                            for (int i = 0; i < ItemSpriteManager.instance.m_Bait.Length; i++)
                                            {
                                                // The first sprite whose name equals the worn bait's
                                                // ResourcesIcon is shown. With no match, the icon
                                                // keeps its previous sprite.
                                                if (m_ViewItems[GameSaveData.instance.m_WearBaitIndex].m_BaitData.ResourcesIcon == ItemSpriteManager.instance.m_Bait[i].name)
                                                {
                                                    FishingScene.instance.m_FishingMainBG.m_BaitIcon.sprite = ItemSpriteManager.instance.m_Bait[i];
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("ItemSpriteManager.instance.m_Bait.Length : 0");
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("ItemSpriteManager.instance.m_Bait : null");
                                    }
                                }
                                else
                                {
                                    Debug.LogError("ItemSpriteManager.instance : null");
                                }
                            }
                            else
                            {
                                Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("FishingScene.instance : null");
                        }
                    }
                    else
                    {
                        Debug.LogError(string.Format("LoadDataTable.instance.m_BaitData.param[{0}]", GameSaveData.instance.m_WearBaitIndex));
                    }
                }
                else
                {
                    Debug.LogError("LoadDataTable.instance.m_BaitData.param : null");
                }
            }
            else
            {
                Debug.LogError("LoadDataTable.instance.m_BaitData : null");
            }
        }
        else
        {
            Debug.LogError("LoadDataTable.instance : null");
        }

    }

    /// <summary>
    /// Passes nVal to GameSaveData.SetCoin and tweens m_CoinValue's text from the old coin total to
    /// the string of the value SetCoin returns. Nothing changes without GameSaveData.instance or
    /// m_CoinValue. With nVal 0, as in InitBaitList, the label is only refreshed and the tween
    /// replayed.
    /// </summary>
    public void BuyBaitItem(uint nVal)
    {

        if (GameSaveData.instance)
        {
            if (m_CoinValue)
            {
                // Set before SetCoin runs, so the tween starts from the total the player had
                // before this change.
                m_CoinValue.text = GameSaveData.instance.m_Coins.ToString();

                if (m_CoinValueText)
                {
                    // Rewinding and killing first stops any tween still playing from an earlier
                    // change, so the new tween does not run alongside it on the same text.
                    m_CoinValueText.DORewind();
                    m_CoinValueText.DOKill();

                    // SetCoin runs here, after the label already shows the old total, and its
                    // result becomes the tween's end string.
                    m_CoinValueText.endValueString = GameSaveData.instance.SetCoin(nVal).ToString();
                    // The end string is read when the tween is built, so CreateTween has to come
                    // after it is set and before DOPlay starts the tween.
                    m_CoinValueText.CreateTween();
                    m_CoinValueText.DOPlay();
                }
                else
                {
                    Debug.LogError("m_CoinValueText : null");
                }
            }
        }
        else
        {
            Debug.LogError("GameSaveData.instance : null");
        }
    }
}

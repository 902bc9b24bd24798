/*
 * Builds a popup that lists the rod table's rows of RodType 0 as tiles in a grid, describes the
 * selected rod in five text boxes, and lets the player buy a rod or wear one already held.
 * InitRodInfo waits until GameSaveData and LoadDataTable exist. InitRodList then clones one tile
 * per row and opens on the worn rod. A chosen tile's index reaches ClickSelectItem, and BuyRod
 * acts on whichever of two sprites SetRodInfo last put on the button. Table row, m_ViewItems key
 * and m_RodInven slot share one index, and m_SelectIndex names the rod being described.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Public fields are wired in the Unity Inspector. The methods test most of them before use and
/// write a Debug.LogError naming the missing link instead of stopping, so a broken reference shows
/// as a console message and the guarded step is skipped.
/// </summary>
public class PopupRod : MonoBehaviour
{
    public Image m_BG;

    public Button m_XButton;

    public Text m_Title;

    public ScrollRect m_PopupRodScroll;

    /// <summary>
    /// Every cloned tile is moved under this transform. SetParent appends each clone as the last
    /// child, so the grid places tiles in table row order.
    /// </summary>
    public GridLayoutGroup m_PopupRodGrid;

    /// <summary>
    /// This is the template that InitRodList clones once per rod row of type 0. It is switched on
    /// only while cloning, so the clones start active, and switched off afterwards so it never
    /// shows as a tile of its own.
    /// </summary>
    public PopupRodItem m_PopupRodItem;
    /// <summary>
    /// Holds each new clone only between Instantiate and the dictionary insert. m_ViewItems keeps
    /// the lasting reference, and this field is left pointing at the last clone made.
    /// </summary>
    private PopupRodItem m_PopupRodItemTemp;

    /// <summary>
    /// SetRodInfo fills the five boxes together, from m_DescText1 to m_DescText5 in this order:
    /// name and two features, level, price, zone range and power, and the held or buyable count.
    /// </summary>
    public PopupTextBox m_DescText1;

    public PopupTextBox m_DescText2;

    public PopupTextBox m_DescText3;

    public PopupTextBox m_DescText4;

    public PopupTextBox m_DescText5;

    /// <summary>
    /// The button's sprite is both what the player sees and the state BuyRod reads. SetRodInfo(int)
    /// sets m_BuyUseSprite[0] when the selected rod's saved count is 0 and m_BuyUseSprite[1]
    /// otherwise. BuyRod buys on the first sprite and closes the popup on the second.
    /// </summary>
    public Image m_BuyUseButton;

    /// <summary>
    /// Shows the coin total as plain text. OnEnable and BuyRodItem write the current total here
    /// directly.
    /// </summary>
    public Text m_CoinValue;

    /// <summary>
    /// BuyRodItem replaces this tween's endValueString with the value SetCoin returns and rebuilds
    /// the tween on each call.
    /// </summary>
    public DOTweenAnimation m_CoinValueText;

    /// <summary>
    /// Index 0 is the buy sprite and index 1 the use sprite. BuyRod compares the button's sprite to
    /// these entries by reference, so the array needs at least two entries, and only these exact
    /// assets on the button give a match.
    /// </summary>
    public Sprite[] m_BuyUseSprite;

    /// <summary>
    /// Tiles are keyed by table row, and each InitRodList call replaces the whole dictionary. Every
    /// read uses the indexer, which throws KeyNotFoundException for a row that has no tile, such as
    /// a row whose RodType is not 0.
    /// </summary>
    public Dictionary<int, PopupRodItem> m_ViewItems;

    /// <summary>
    /// Scratch reference to the table row being handed to a tile. InitRodList fills it for each row
    /// of type 0 and sets it back to null after SetItem, so it is null between calls.
    /// </summary>
    private RodData.Param m_RodDataInfo;

    /// <summary>
    /// Table row of the rod the detail panel describes. InitRodList sets it to the worn rod and
    /// ClickSelectItem to the chosen row; BuyRod then uses it as the rod to buy, wear and save.
    /// </summary>
    private int m_SelectIndex;

    void Awake()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Calls SetRodValue for the worn rod with -1. That is also the m_RodHaveCount value SetRodInfo
    /// shows as "Keep Count : Free" and the main screen shows as "ROD"; how SetRodValue applies it
    /// is up to GameSaveData.
    /// </summary>
    public void UseRod()
    {
        // A worn index of 0 returns at once, so row 0 never receives this call.
        if (GameSaveData.instance.m_WearRodIndex == 0)
        {
            return;
        }
        
        if (GameSaveData.instance)
        {
            GameSaveData.instance.SetRodValue(GameSaveData.instance.m_WearRodIndex, -1);
        }
        else
        {
            Debug.LogError("GameSaveData.instance : null");
        }
    }
    //----------------------------------------------------------------

    public void InitRodList()
    {
        // Clones one tile per rod row of type 0 into the grid and gives each tile its table row
        // and save entry. It then selects and describes the worn rod and finally refreshes the
        // coin display. InitRodInfo calls it only after both data singletons exist.
        Debug.Log("InitRodList()");
        // Each nested check logs which link is missing: template, table singleton, table asset or
        // row list. Whichever check fails, control still falls through to the closing
        // BuyRodItem(0).
        if (m_PopupRodItem)
        {
            if (LoadDataTable.instance)
            {
                if (LoadDataTable.instance.m_RodData)
                {
                    if (LoadDataTable.instance.m_RodData.param != null)
                    {
                        if (0 < LoadDataTable.instance.m_RodData.param.Count)
                        {
                            // Instantiate copies the template's active state, so the template is
                            // turned on first to make every clone start active. This inner test
                            // repeats the outer one on the same field.
                            if (m_PopupRodItem)
                            {
                                m_PopupRodItem.gameObject.SetActive(true);
                            }
                            else
                            {
                                Debug.LogError("m_PopupRodItem : null");
                                return;
                            }

                            // Items are keyed by their table row i, which is also the index that
                            // a tile sends on click and the index into m_RodInven. Rows that are
                            // skipped leave gaps in the keys.
                            m_ViewItems = new Dictionary<int, PopupRodItem>();

                            // Walks every table row in order. With rows 0 to 4, where row 2 has
                            // RodType 1, tiles are made for keys 0, 1, 3 and 4, and the grid shows
                            // them in that order.
                            for (int i = 0; i < LoadDataTable.instance.m_RodData.param.Count; i++)
                            {
                                if (LoadDataTable.instance.m_RodData.param[i] != null)
                                {
                                    if (LoadDataTable.instance.m_RodData.param[i].RodType == 0)
                                    {
                                        m_RodDataInfo = new RodData.Param();

                                        m_PopupRodItemTemp = null;
                                        // Instantiate with a component argument clones the
                                        // component's whole GameObject and returns the matching
                                        // component on the copy. That component is what the
                                        // dictionary stores.
                                        m_PopupRodItemTemp = Instantiate(m_PopupRodItem) as PopupRodItem;
                                        m_ViewItems.Add(i, m_PopupRodItemTemp);

                                        // Naming the GameObject after its table row lets each tile
                                        // be found in the Hierarchy by index.
                                        m_ViewItems[i].name = i.ToString();
                                        // SetParent keeps the world transform by default, so under
                                        // a scaled or rotated canvas the clone would arrive with
                                        // odd local values. The next two lines reset local
                                        // rotation to zero and local scale to one so the grid gets
                                        // a normally sized tile.
                                        m_ViewItems[i].transform.SetParent(m_PopupRodGrid.transform);
                                        m_ViewItems[i].transform.localEulerAngles = Vector3.zero;
                                        m_ViewItems[i].transform.localScale = Vector3.one;

                                        m_RodDataInfo = LoadDataTable.instance.m_RodData.param[i];

                                        // The save entry is read at index i, the table row, so
                                        // m_RodInven must have at least as many slots as the rod
                                        // table has rows. The Length check only rules out an empty
                                        // array; a shorter array throws IndexOutOfRangeException
                                        // once i passes its end.
                                        if (GameSaveData.instance)
                                        {
                                            if (GameSaveData.instance.m_RodInven != null)
                                            {
                                                if (0 < GameSaveData.instance.m_RodInven.Length)
                                                {
                                                    if (GameSaveData.instance.m_RodInven[i] != null)
                                                    {
                                                        // SetItem receives both the table's row object and
                                                        // the player's save entry for the same index, so the
                                                        // tile can show static data and ownership together.
                                                        m_ViewItems[i].SetItem(m_RodDataInfo, GameSaveData.instance.m_RodInven[i]);
                                                    }
                                                    else
                                                    {
                                                        // A null save slot is only logged. The clone stays
                                                        // in the grid without SetItem data, and the loop
                                                        // moves on to the next row.
                                                        Debug.LogError(string.Format("GameSaveData.instance.m_RodInven[{0}] : null", i));
                                                    }
                                                }
                                                else
                                                {
                                                    Debug.LogError("GameSaveData.instance.m_RodInven.Length : 0");
                                                }
                                            }
                                            else
                                            {
                                                Debug.LogError("GameSaveData.instance.m_RodInven : null 7");
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("GameSaveData.instance : null");
                                        }
                                        m_RodDataInfo = null;
                                    }
                                    else
                                    {
                                        // Rows of any other RodType get no tile and no dictionary
                                        // key, only a log line with their type value.
                                        Debug.Log(string.Format("LoadDataTable.instance.m_RodData.param[i].RodType : {0}", LoadDataTable.instance.m_RodData.param[i].RodType));
                                    }
                                }
                                else
                                {
                                    // A null row ends the whole method. The template stays active,
                                    // no rod is selected or described, and the closing
                                    // BuyRodItem(0) is skipped.
                                    Debug.LogError("LoadDataTable.instance.m_RodData.param[i] : null");
                                    return;
                                }
                            }
                            // With every clone made, the template is hidden so only the clones
                            // show. The next InitRodList call turns it on again before cloning.
                            m_PopupRodItem.gameObject.SetActive(false);

                            // The worn rod is selected, highlighted and described first, so the
                            // popup opens on the equipped rod.
                            m_SelectIndex = GameSaveData.instance.m_WearRodIndex;
                            // SetRodInfo(int) also sets the Buy/Use sprite, so the button matches
                            // the worn rod's saved count when the popup opens. The worn index must
                            // be a key of m_ViewItems.
                            SetRodInfo(m_SelectIndex);
                        }
                        else
                        {
                            Debug.LogError("LoadDataTable.instance.m_RodData.param.Count : 0");
                        }
                    }
                    else
                    {
                        Debug.LogError("LoadDataTable.instance.m_RodData.param : null");
                    }
                }
                else
                {
                    Debug.LogError("LoadDataTable.instance.m_RodData : null");
                }
            }
            else
            {
                Debug.LogError("LoadDataTable.instance : null");
            }
        }
        else
        {
            Debug.LogError("m_PopupRodItem : null");
        }

        // Refreshes the coin display with a change of 0. BuyRodItem writes the current total, then
        // rebuilds the coin tween toward the value SetCoin(0) returns.
        BuyRodItem(0);
    }
    //----------------------------------------------------------------

    public void InitRodInfo()
    {
        // Entry point for filling the popup. Both singletons must exist, because InitRodList reads
        // the save data and the table at almost every step.
        if (GameSaveData.instance && LoadDataTable.instance)
        {
            InitRodList();
        }
        else
        {
            Debug.LogError("GameSaveData.instance : null or LoadDataTable.instance : null");
            // The retry coroutine is started by its name as a string, so that string must match
            // the method name exactly. Each failed try logs an error before scheduling the next
            // one.
            StartCoroutine("GameSaveDatainstanceCheck");
        }
    }
    //----------------------------------------------------------------

    IEnumerator GameSaveDatainstanceCheck()
    {
        // Unity stops a MonoBehaviour's coroutines when its GameObject is deactivated, so the
        // retries end if the popup closes before the singletons appear.
        yield return new WaitForSeconds(0.1f);

        // Each pass either builds the list or starts one more coroutine that waits another 0.1
        // seconds. The check repeats at that interval until both singletons exist.
        InitRodInfo();
    }
    //----------------------------------------------------------------

    private void ClickSelectItem(int Index)
    {
        // Selects the tile for row Index and, when that rod is usable, wears it at once. Index
        // must be a key of m_ViewItems, since the indexer throws for a row that has no tile.
        m_SelectIndex = Index;
        if (m_ViewItems[m_SelectIndex])
        {
            // Both overlays are needed for the usability test below. If either is missing, the
            // method returns before SetRodInfo, so the panel keeps describing the previous rod
            // while m_SelectIndex already names the new one.
            if (null == m_ViewItems[m_SelectIndex].m_ItemClose)
            {
                Debug.LogError("(m_ViewItems[m_SelectIndex].m_ItemClose : null");
                return;
            }
            if (null == m_ViewItems[m_SelectIndex].m_ItemPrice)
            {
                Debug.LogError("m_ViewItems[m_SelectIndex].m_ItemPrice : null");
                return;
            }
            // Wearing happens only when both m_ItemClose and m_ItemPrice are hidden on the tile,
            // the state BuyRod leaves a tile in after a purchase. Otherwise the rod is only
            // described, and the worn rod is unchanged.
            if (m_ViewItems[m_SelectIndex].m_ItemClose.IsActive() == false && m_ViewItems[m_SelectIndex].m_ItemPrice.IsActive() == false)
            {
                if (FishingScene.instance)
                {
                    if (FishingScene.instance.m_FishingMainBG)
                    {
                        if (FishingScene.instance.m_FishingMainBG.m_BaitIcon)
                        {
                            if (ItemSpriteManager.instance)
                            {
                                if (ItemSpriteManager.instance.m_Rod != null)
                                {
                                    if (0 < ItemSpriteManager.instance.m_Rod.Length)
                                    {
                                        // The rod's sprite is found by matching the row's
                                        // ResourcesFbx string against sprite names in
                                        // ItemSpriteManager.m_Rod. The first match wins and ends
                                        // the loop; with no match the rod is neither shown on the
                                        // main screen nor worn.
                                        for (int i = 0; i < ItemSpriteManager.instance.m_Rod.Length; i++)
                                        {
                                            if (m_ViewItems[m_SelectIndex].m_RodDataInfo.ResourcesFbx == ItemSpriteManager.instance.m_Rod[i].name)
                                            {
                                                FishingScene.instance.m_FishingMainBG.m_RodIcon.sprite = ItemSpriteManager.instance.m_Rod[i];
                                                // The main screen's level label uses the table
                                                // Level, so Level 4 gives "Lv.4".
                                                FishingScene.instance.m_FishingMainBG.m_RodTextLevel.text = string.Format("Lv.{0}", m_ViewItems[m_SelectIndex].m_RodDataInfo.Level);

                                                if (RodManager.instance)
                                                {
                                                    // RodManager and the save data are told separately.
                                                    // If one singleton is missing, the other is still
                                                    // updated and only an error is logged.
                                                    RodManager.instance.WearRod(m_SelectIndex);
                                                }
                                                else
                                                {
                                                    Debug.LogError("RodManager.instance : null");
                                                }

                                                if (GameSaveData.instance)
                                                {
                                                    // SetWearRod must run before
                                                    // SetFishingMainBGRodInfo, which reads
                                                    // m_WearRodIndex to decide which rod and count the
                                                    // main screen shows.
                                                    GameSaveData.instance.SetWearRod(m_SelectIndex);
                                                    SetFishingMainBGRodInfo();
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
                                        Debug.LogError("ItemSpriteManager.instance.m_Rod.Length : 0");
                                    }
                                }
                                else
                                {
                                    Debug.LogError("ItemSpriteManager.instance.m_Rod : null");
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
        if (GameSaveData.instance)
        {
            // Uses the int overload, which moves the selection frame to this tile and picks the
            // Buy/Use sprite from its saved count, so the button follows every selection.
            SetRodInfo(m_SelectIndex);
        }
        else
        {
            Debug.LogError("GameSaveData.instance : null");
        }
    }
    //---------------------------------------------------------------

    public void ClicXButton()
    {
        // Closes the popup by requesting PopupManager's OFF state. The close sound plays only when
        // PopupManager exists, and a missing manager is logged with Debug.Log rather than as an
        // error.
        if (PopupManager.instance)
        {
            PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);

            if (SoundManager.instance)
            {
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.CLOSE, true);
            }
            else
            {
                Debug.Log("SoundManager.instance : null");
            }
        }
        else
        {
            Debug.Log("PopupManager.instance : null");
        }
    }
    //-------------------------------------------------------------------

    public void BuyRod()
    {
        // The button's current sprite selects the action: m_BuyUseSprite[0] buys the selected rod
        // and m_BuyUseSprite[1] closes the popup. Any other sprite makes the press do nothing.
        if (m_BuyUseButton.sprite == m_BuyUseSprite[0])
        {
            if (SoundManager.instance)
            {
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.BTN, true);
            }
            else
            {
                Debug.Log("SoundManager.instance : null");
            }

            // Only the not-enough-coins case returns early. When any other check in this chain
            // fails, its message is logged and the later steps still run: overlays, gold, wearing,
            // saving and text updates.
            if (GameSaveData.instance)
            {
                if (m_ViewItems != null)
                {
                    if (0 < m_ViewItems.Count)
                    {
                        if (null != m_ViewItems[m_SelectIndex])
                        {
                            if (m_ViewItems[m_SelectIndex].m_RodDataInfo != null)
                            {
                                // Coins strictly below the price stop the purchase, so a player
                                // may buy with exactly the price: 300 coins against a price of 300
                                // passes.
                                if (GameSaveData.instance.m_Coins < m_ViewItems[m_SelectIndex].m_RodDataInfo.CoinPrices)
                                {
                                    if (PopupManager.instance)
                                    {
                                        // Only the shortage popup is requested; coins, overlays,
                                        // worn rod and save data stay as they were.
                                        PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.NEEDMORECOINS);
                                    }
                                    else
                                    {
                                        Debug.LogError("PopupManager.instance : null");
                                    }
                                    return;
                                }
                                // The price is negated and cast to uint in C#'s default unchecked
                                // context. A price of 300 arrives as 4294967296 - 300 =
                                // 4294966996, a price of -1 as 1 and a price of 0 as 0. What
                                // SetCoin does with the value is up to GameSaveData.
                                BuyRodItem((uint)-m_ViewItems[m_SelectIndex].m_RodDataInfo.CoinPrices);
                            }
                            else
                            {
                                Debug.LogError(string.Format("m_ViewItems[{0}].m_RodDataInfo : null", m_SelectIndex));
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

            // Hiding both overlays puts the tile in the state ClickSelectItem treats as usable, so
            // later selections of this rod wear it.
            if (m_ViewItems[m_SelectIndex])
            {
                if (m_ViewItems[m_SelectIndex].m_ItemClose)
                {
                    if (m_ViewItems[m_SelectIndex].m_ItemClose.IsActive() == true)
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
                    if (m_ViewItems[m_SelectIndex].m_ItemPrice.IsActive() == true)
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
                    // SceneManager here is the game's own singleton with an instance field. It
                    // receives the negated price as a signed value, for example -300 for a price
                    // of 300.
                    SceneManager.instance.SetGold(-m_ViewItems[m_SelectIndex].m_RodDataInfo.CoinPrices);
                }
                else
                {
                    Debug.LogError("SceneManager.instance : null");
                }

                if (FishingScene.instance)
                {
                    if (FishingScene.instance.m_FishingMainBG)
                    {
                        if (FishingScene.instance.m_FishingMainBG.m_BaitIcon)
                        {
                            if (ItemSpriteManager.instance)
                            {
                                if (ItemSpriteManager.instance.m_Rod != null)
                                {
                                    if (0 < ItemSpriteManager.instance.m_Rod.Length)
                                    {
                                        // Same ResourcesFbx-to-sprite-name match as in
                                        // ClickSelectItem. The main screen's icon and level
                                        // change, and RodManager wears the rod, only when a sprite
                                        // with that name exists.
                                        for (int i = 0; i < ItemSpriteManager.instance.m_Rod.Length; i++)
                                        {
                                            if (m_ViewItems[m_SelectIndex].m_RodDataInfo.ResourcesFbx == ItemSpriteManager.instance.m_Rod[i].name)
                                            {
                                                FishingScene.instance.m_FishingMainBG.m_RodIcon.sprite = ItemSpriteManager.instance.m_Rod[i];
                                                FishingScene.instance.m_FishingMainBG.m_RodTextLevel.text = string.Format("Lv.{0}", m_ViewItems[m_SelectIndex].m_RodDataInfo.Level);

                                                if (RodManager.instance)
                                                {
                                                    RodManager.instance.WearRod(m_SelectIndex);
                                                }
                                                else
                                                {
                                                    Debug.LogError("RodManager.instance : null");
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("ItemSpriteManager.instance.m_Rod.Length : 0");
                                    }
                                }
                                else
                                {
                                    Debug.LogError("ItemSpriteManager.instance.m_Rod : null");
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
            else
            {
                Debug.LogError("m_ViewItems[m_SelectIndex] : null");
            }

            if (GameSaveData.instance)
            {
                // The bought rod becomes the worn rod in the save, then its slot is given the
                // table row's KeepCount through SetRodValue. Both calls use m_SelectIndex as table
                // row and inventory slot.
                GameSaveData.instance.SetWearRod(m_SelectIndex);

                if (LoadDataTable.instance)
                {
                    if (LoadDataTable.instance.m_RodData)
                    {
                        if (LoadDataTable.instance.m_RodData.param != null)
                        {
                            if (0 < LoadDataTable.instance.m_RodData.param.Count)
                            {
                                if (LoadDataTable.instance.m_RodData.param[m_SelectIndex] != null)
                                {
                                    GameSaveData.instance.SetRodValue(m_SelectIndex, LoadDataTable.instance.m_RodData.param[m_SelectIndex].KeepCount);
                                }
                                else
                                {
                                    Debug.LogError(string.Format("LoadDataTable.instance.m_RodData.param[{0}]", m_SelectIndex));
                                }
                            }
                            else
                            {
                                Debug.LogError("LoadDataTable.instance.m_RodData.param.Count : 0");
                            }
                        }
                        else
                        {
                            Debug.LogError("LoadDataTable.instance.m_RodData.param : null");
                        }
                    }
                    else
                    {
                        Debug.LogError("LoadDataTable.instance.m_RodData : null");
                    }
                }
                else
                {
                    Debug.LogError("LoadDataTable.instance : null");
                }
            }
            else
            {
                Debug.LogError("GameSaveData.instance : null");
            }

            // After the save update, the main screen's count text follows the worn rod's saved
            // count: -1 shows "ROD", and any other value shows its digits, so 5 shows "5".
            if (GameSaveData.instance.m_RodInven != null)
            {
                if (GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex] != null)
                {
                    if (FishingScene.instance.m_FishingMainBG.m_RodText)
                    {
                        if (GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex].m_RodHaveCount == -1)
                        {
                            FishingScene.instance.m_FishingMainBG.m_RodText.text = "ROD";
                        }
                        else
                        {
                            FishingScene.instance.m_FishingMainBG.m_RodText.text = GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex].m_RodHaveCount.ToString();
                        }
                    }
                    else
                    {
                        Debug.LogError("FishingScene.instance.m_FishingMainBG.m_RodText : null");
                    }
                }
                else
                {
                    Debug.LogError(string.Format("GameSaveData.instance.m_RodInven[{0}] : null", GameSaveData.instance.m_WearRodIndex));
                }
            }
            else
            {
                Debug.LogError("GameSaveData.instance.m_RodInven : null 1");
            }

            // The description and the button now show the bought uses and the use sprite, so a
            // second press closes the popup instead of buying again.
            SetRodInfo(m_SelectIndex);
        }
        else if (m_BuyUseButton.sprite == m_BuyUseSprite[1])
        {
            // Second sprite: the press closes the popup. Unlike ClicXButton, the close sound here
            // plays even when PopupManager is missing.
            if (PopupManager.instance)
            {
                PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);
            }
            else
            {
                Debug.Log("PopupManager.instance : null");
            }

            if (SoundManager.instance)
            {
                SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.CLOSE, true);
            }
            else
            {
                Debug.Log("SoundManager.instance : null");
            }
        }
    }
    //--------------------------------------------------------------------

    public void SetRodInfo()
    {
        // Describes m_SelectIndex in the five text boxes but puts the selection frame on the worn
        // rod's tile. Unlike SetRodInfo(int), it leaves the Buy/Use sprite unchanged. m_ViewItems
        // must already contain both m_SelectIndex and the worn index, since both are read with the
        // indexer.
        if (m_ViewItems[m_SelectIndex].m_ItemSelect)
        {
            if (m_ViewItems != null)
            {
                if (0 < m_ViewItems.Count)
                {
                    // The loop uses the table-row keys built in InitRodList.
                    foreach (int i in m_ViewItems.Keys)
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

            // Every frame is cleared before one is lit, so exactly one tile ends up marked; here
            // that tile is the worn rod.
            if (GameSaveData.instance)
            {
                m_ViewItems[GameSaveData.instance.m_WearRodIndex].m_ItemSelect.gameObject.SetActive(true);
            }
            else
            {
                Debug.LogError("GameSaveData.instance : null");
            }
        }
        else
        {
            Debug.LogError(string.Format("m_ViewItems[{0}].m_ItemSelect : null", m_SelectIndex));
        }

        if (m_DescText1)
        {
            if (m_DescText1.m_DescText)
            {
                // The first line joins name and both features with " / ", so a name X with
                // features Y and Z reads "X / Y / Z".
                if (m_ViewItems[m_SelectIndex].m_RodDataInfo != null)
                {
                    m_DescText1.m_DescText.text = string.Format("{0} / {1} / {2}",
                                                                      m_ViewItems[m_SelectIndex].m_RodDataInfo.ENG_ItemName,
                                                                                 m_ViewItems[m_SelectIndex].m_RodDataInfo.Feature1,
                                                                                 m_ViewItems[m_SelectIndex].m_RodDataInfo.Feature2);
                }
                else
                {
                    Debug.LogError("m_ViewItems[m_SelectIndex].m_RodDataInfo : null");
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

        if (m_DescText2)
        {
            if (m_DescText2.m_DescText)
            {
                if (m_ViewItems[m_SelectIndex].m_RodDataInfo != null)
                {
                    m_DescText2.m_DescText.text = string.Format("Rod Level : {0}", m_ViewItems[m_SelectIndex].m_RodDataInfo.Level);
                }
                else
                {
                    Debug.LogError("m_ViewItems[m_SelectIndex].m_RodDataInfo : null");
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

        if (m_DescText3)
        {
            if (m_DescText3.m_DescText)
            {
                if (m_ViewItems[m_SelectIndex].m_RodDataInfo != null)
                {
                    // Both -1 and 0 in CoinPrices read as "Free". Any other value is printed as it
                    // is, so 250 gives "Rod Price : 250 Coins".
                    if (m_ViewItems[m_SelectIndex].m_RodDataInfo.CoinPrices == -1 || m_ViewItems[m_SelectIndex].m_RodDataInfo.CoinPrices == 0)
                    {
                        m_DescText3.m_DescText.text = "Rod Price : Free";
                    }
                    else
                    {
                        m_DescText3.m_DescText.text = string.Format("Rod Price : {0} Coins", m_ViewItems[m_SelectIndex].m_RodDataInfo.CoinPrices);
                    }
                }
                else
                {
                    Debug.LogError("m_ViewItems[m_SelectIndex].m_RodDataInfo : null");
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

        if (m_DescText4)
        {
            if (m_DescText4.m_DescText)
            {
                if (m_ViewItems[m_SelectIndex].m_RodDataInfo != null)
                {
                    // Zone range and power go on one line: ZoneMin 1, ZoneMax 3 and ItemPower 10
                    // give "Min Zone : 1 / Max Zone : 3 / Power : 10".
                    m_DescText4.m_DescText.text = "Min Zone : " + m_ViewItems[m_SelectIndex].m_RodDataInfo.ZoneMin + " / "
                        + "Max Zone : " + m_ViewItems[m_SelectIndex].m_RodDataInfo.ZoneMax + " / "
                        + "Power : " + m_ViewItems[m_SelectIndex].m_RodDataInfo.ItemPower;
                }
                else
                {
                    Debug.LogError("m_ViewItems[m_SelectIndex].m_RodDataInfo : null");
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

        if (m_DescText5)
        {
            if (m_DescText5.m_DescText)
            {
                if (LoadDataTable.instance)
                {
                    if (LoadDataTable.instance.m_RodData)
                    {
                        if (LoadDataTable.instance.m_RodData.param != null)
                        {
                            if (0 < LoadDataTable.instance.m_RodData.param.Count)
                            {
                                if (LoadDataTable.instance.m_RodData.param[m_SelectIndex] != null)
                                {
                                    if (m_ViewItems[m_SelectIndex].m_RodDataInfo != null)
                                    {
                                        if (GameSaveData.instance)
                                        {
                                            if (GameSaveData.instance.m_RodInven != null)
                                            {
                                                if (0 < GameSaveData.instance.m_RodInven.Length)
                                                {
                                                    if (GameSaveData.instance.m_RodInven[m_SelectIndex] != null)
                                                    {
                                                        // The saved count picks the wording. -1 reads "Keep
                                                        // Count : Free". 0 shows what a purchase gives from
                                                        // the table's KeepCount, such as "Buy Count : 5".
                                                        // Any other value, including another negative one,
                                                        // is shown as held, such as "Keep Count : 2".
                                                        if (GameSaveData.instance.m_RodInven[m_SelectIndex].m_RodHaveCount == -1)
                                                        {
                                                            m_DescText5.m_DescText.text = "Keep Count : Free";
                                                        }
                                                        else if (GameSaveData.instance.m_RodInven[m_SelectIndex].m_RodHaveCount == 0)
                                                        {
                                                            m_DescText5.m_DescText.text = string.Format("Buy Count : {0}", LoadDataTable.instance.m_RodData.param[m_SelectIndex].KeepCount);
                                                        }
                                                        else
                                                        {
                                                            m_DescText5.m_DescText.text = string.Format("Keep Count : {0}", GameSaveData.instance.m_RodInven[m_SelectIndex].m_RodHaveCount);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Debug.LogError(string.Format("GameSaveData.instance.m_RodInven[{0}]", m_SelectIndex));
                                                    }
                                                }
                                                else
                                                {
                                                    Debug.LogError("GameSaveData.instance.m_RodInven.Length : 0");
                                                }
                                            }
                                            else
                                            {
                                                Debug.LogError("GameSaveData.instance.m_RodInven : null 2");
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("GameSaveData.instance : null");
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("LoadDataTable.instance.m_RodData.param.Count : 0");
                                    }
                                }
                                else
                                {
                                    Debug.LogError("m_ViewItems[m_SelectIndex].m_RodDataInfo : null");
                                }
                            }
                            else
                            {
                                Debug.LogError(string.Format("LoadDataTable.instance.m_RodData.param[{0}] : null", m_SelectIndex));
                            }
                        }
                        else
                        {
                            Debug.LogError("LoadDataTable.instance.m_RodData.param : null");
                        }
                    }
                    else
                    {
                        Debug.LogError("LoadDataTable.instance.m_RodData : null");
                    }
                }
                else
                {
                    Debug.LogError("LoadDataTable.instance : null");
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

    /// <summary>
    /// Redescribes rod nIndex and sets the Buy/Use sprite from its saved count. nIndex must be a
    /// key of m_ViewItems and a valid index into both the rod table and m_RodInven, since all three
    /// are read with it.
    /// </summary>
    public void SetRodInfo(int nIndex)
    {
        // The guard reads the tile at m_SelectIndex while the frame below goes to nIndex. Every
        // call in this class passes m_SelectIndex, so both name the same tile.
        if (m_ViewItems[m_SelectIndex].m_ItemSelect)
        {
            if (m_ViewItems != null)
            {
                if (0 < m_ViewItems.Count)
                {
                    foreach (int i in m_ViewItems.Keys)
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

            if (GameSaveData.instance)
            {
                // Only this tile's frame is turned back on, so the selected rod, not the worn one,
                // is the marked tile.
                m_ViewItems[nIndex].m_ItemSelect.gameObject.SetActive(true);
            }
            else
            {
                Debug.LogError("GameSaveData.instance : null");
            }
        }
        else
        {
            Debug.LogError(string.Format("m_ViewItems[{0}].m_ItemSelect : null", nIndex));
        }

        if (m_DescText1)
        {
            if (m_DescText1.m_DescText)
            {
                if (m_ViewItems[nIndex].m_RodDataInfo != null)
                {
                    m_DescText1.m_DescText.text = string.Format("{0} / {1} / {2}",
                                                                      m_ViewItems[nIndex].m_RodDataInfo.ENG_ItemName,
                                                                                 m_ViewItems[nIndex].m_RodDataInfo.Feature1,
                                                                                 m_ViewItems[nIndex].m_RodDataInfo.Feature2);
                }
                else
                {
                    Debug.LogError("m_ViewItems[nIndex].m_RodDataInfo : null");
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

        if (m_DescText2)
        {
            if (m_DescText2.m_DescText)
            {
                if (m_ViewItems[nIndex].m_RodDataInfo != null)
                {
                    m_DescText2.m_DescText.text = string.Format("Rod Level : {0}", m_ViewItems[nIndex].m_RodDataInfo.Level);
                }
                else
                {
                    Debug.LogError("m_ViewItems[nIndex].m_RodDataInfo : null");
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

        if (m_DescText3)
        {
            if (m_DescText3.m_DescText)
            {
                if (m_ViewItems[nIndex].m_RodDataInfo != null)
                {
                    // Same price rule as the parameterless overload: -1 and 0 read as "Free", so
                    // only a positive or other nonzero price is shown in coins.
                    if (m_ViewItems[nIndex].m_RodDataInfo.CoinPrices == -1 || m_ViewItems[nIndex].m_RodDataInfo.CoinPrices == 0)
                    {
                        m_DescText3.m_DescText.text = "Rod Price : Free";
                    }
                    else
                    {
                        m_DescText3.m_DescText.text = string.Format("Rod Price : {0} Coins", m_ViewItems[nIndex].m_RodDataInfo.CoinPrices);
                    }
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

        if (m_DescText4)
        {
            if (m_DescText4.m_DescText)
            {
                if (m_ViewItems[nIndex].m_RodDataInfo != null)
                {
                    // Shows the same three values as the parameterless overload, built here with
                    // one format string.
                    m_DescText4.m_DescText.text = string.Format("Min Zone : {0} / Max Zone : {1}  / Power : {2}",
                                                                      m_ViewItems[nIndex].m_RodDataInfo.ZoneMin,
                                                                      m_ViewItems[nIndex].m_RodDataInfo.ZoneMax,
                                                                      m_ViewItems[nIndex].m_RodDataInfo.ItemPower);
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

        if (m_DescText5)
        {
            // The button is required here as well as the text box. This block both writes the
            // count line and sets the sprite BuyRod later reads, so without the button neither
            // happens.
            if (m_BuyUseButton)
            {
                if (m_DescText5.m_DescText)
                {
                    if (LoadDataTable.instance)
                    {
                        if (LoadDataTable.instance.m_RodData)
                        {
                            if (LoadDataTable.instance.m_RodData.param != null)
                            {
                                if (0 < LoadDataTable.instance.m_RodData.param.Count)
                                {
                                    if (LoadDataTable.instance.m_RodData.param[nIndex] != null)
                                    {
                                        if (m_ViewItems[nIndex].m_RodDataInfo != null)
                                        {
                                            if (GameSaveData.instance)
                                            {
                                                if (GameSaveData.instance.m_RodInven != null)
                                                {
                                                    if (0 < GameSaveData.instance.m_RodInven.Length)
                                                    {
                                                        if (GameSaveData.instance.m_RodInven[nIndex] != null)
                                                        {
                                                            // A free rod (-1) gets the use sprite, so BuyRod on
                                                            // such a rod only closes the popup.
                                                            if (GameSaveData.instance.m_RodInven[nIndex].m_RodHaveCount == -1)
                                                            {
                                                                m_DescText5.m_DescText.text = "Keep Count : Free";
                                                                m_BuyUseButton.sprite = m_BuyUseSprite[1];
                                                            }
                                                            else if (GameSaveData.instance.m_RodInven[nIndex].m_RodHaveCount == 0)
                                                            {
                                                                // A count of 0 is the only case that shows the buy
                                                                // sprite, so only rods with nothing held can be
                                                                // bought; a KeepCount of 5 gives "Buy Count : 5"
                                                                // with the buy button.
                                                                m_DescText5.m_DescText.text = string.Format("Buy Count : {0}", LoadDataTable.instance.m_RodData.param[nIndex].KeepCount);
                                                                m_BuyUseButton.sprite = m_BuyUseSprite[0];
                                                            }
                                                            else
                                                            {
                                                                // Any other count, positive or not, gets the use
                                                                // sprite and is shown as held, so 3 gives "Keep
                                                                // Count : 3".
                                                                m_DescText5.m_DescText.text = string.Format("Keep Count : {0}", GameSaveData.instance.m_RodInven[nIndex].m_RodHaveCount);
                                                                m_BuyUseButton.sprite = m_BuyUseSprite[1];
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Debug.LogError(string.Format("GameSaveData.instance.m_RodInven[{0}]", nIndex));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Debug.LogError("GameSaveData.instance.m_RodInven.Length : 0");
                                                    }
                                                }
                                                else
                                                {
                                                    Debug.LogError("GameSaveData.instance.m_RodInven : null 3");
                                                }
                                            }
                                            else
                                            {
                                                Debug.LogError("GameSaveData.instance : null");
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("LoadDataTable.instance.m_RodData.param.Count : 0");
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("m_ViewItems[m_SelectIndex].m_RodDataInfo : null");
                                    }
                                }
                                else
                                {
                                    Debug.LogError(string.Format("LoadDataTable.instance.m_RodData.param[{0}] : null", m_SelectIndex));
                                }
                            }
                            else
                            {
                                Debug.LogError("LoadDataTable.instance.m_RodData.param : null");
                            }
                        }
                        else
                        {
                            Debug.LogError("LoadDataTable.instance.m_RodData : null");
                        }
                    }
                    else
                    {
                        Debug.LogError("LoadDataTable.instance : null");
                    }
                }
                else
                {
                    Debug.LogError("m_DescText5.m_DescText : null");
                }
            }
            else
            {
                Debug.LogError("m_BuyUseButton : null");
            }
        }
        else
        {
            Debug.LogError("m_DescText5 : null");
        }
    }

    /// <summary>
    /// Syncs the main fishing screen with the worn rod: icon sprite, "Lv." text and count text, all
    /// looked up through m_WearRodIndex. The worn index must be a key of m_ViewItems, since the
    /// rod's table data comes from its tile.
    /// </summary>
    public void SetFishingMainBGRodInfo()
    {
        if (GameSaveData.instance)
        {
            if (FishingScene.instance)
            {
                if (FishingScene.instance.m_FishingMainBG)
                {
                    if (FishingScene.instance.m_FishingMainBG.m_BaitIcon)
                    {
                        if (ItemSpriteManager.instance)
                        {
                            if (ItemSpriteManager.instance.m_Rod != null)
                            {
                                if (0 < ItemSpriteManager.instance.m_Rod.Length)
                                {
                                    // When no sprite name matches the worn rod's ResourcesFbx, the
                                    // loop ends without any update, including the count text,
                                    // because that text is written only inside a match.
                                    for (int i = 0; i < ItemSpriteManager.instance.m_Rod.Length; i++)
                                    {
                                        if (m_ViewItems[GameSaveData.instance.m_WearRodIndex].m_RodDataInfo.ResourcesFbx == ItemSpriteManager.instance.m_Rod[i].name)
                                        {
                                            FishingScene.instance.m_FishingMainBG.m_RodIcon.sprite = ItemSpriteManager.instance.m_Rod[i];
                                            FishingScene.instance.m_FishingMainBG.m_RodTextLevel.text = string.Format("Lv.{0}",
                                                                                                                       m_ViewItems[GameSaveData.instance.m_WearRodIndex].m_RodDataInfo.Level);

                                            if (GameSaveData.instance.m_RodInven != null)
                                            {
                                                if (GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex] != null)
                                                {
                                                    if (FishingScene.instance.m_FishingMainBG.m_RodText)
                                                    {
                                                        // -1 shows "ROD" instead of a number, the same rule
                                                        // BuyRod uses for this text; a count of 7 shows "7".
                                                        if (GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex].m_RodHaveCount == -1)
                                                        {
                                                            FishingScene.instance.m_FishingMainBG.m_RodText.text = "ROD";
                                                        }
                                                        else
                                                        {
                                                            FishingScene.instance.m_FishingMainBG.m_RodText.text
                                                                = GameSaveData.instance.m_RodInven[GameSaveData.instance.m_WearRodIndex].m_RodHaveCount.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Debug.LogError("FishingScene.instance.m_FishingMainBG.m_RodText : null");
                                                    }
                                                }
                                                else
                                                {
                                                    Debug.LogError(string.Format("GameSaveData.instance.m_RodInven[{0}] : null", GameSaveData.instance.m_WearRodIndex));
                                                }
                                            }
                                            else
                                            {
                                                Debug.LogError("GameSaveData.instance.m_RodInven : null 4");
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    Debug.LogError("ItemSpriteManager.instance.m_Rod.Length : 0");
                                }
                            }
                            else
                            {
                                Debug.LogError("ItemSpriteManager.instance.m_Rod : null");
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
        else
        {
            Debug.LogError("GameSaveData.instance : null");
        }
    }

    /// <summary>
    /// Shows the current coins, then rebuilds the coin tween with the value SetCoin(nVal) returns.
    /// InitRodList passes 0 and BuyRod passes the cast price.
    /// </summary>
    public void BuyRodItem(uint nVal)
    {
        if (GameSaveData.instance)
        {
            // SetCoin is reached only inside these checks, so without m_CoinValue or
            // m_CoinValueText this method never passes nVal to GameSaveData.
            if (m_CoinValue)
            {
                m_CoinValue.text = GameSaveData.instance.m_Coins.ToString();

                if (m_CoinValueText)
                {
                    // The old tween is rewound and killed before the end string changes.
                    // CreateTween then builds a fresh tween from the new endValueString, and
                    // DOPlay starts it.
                    m_CoinValueText.DORewind();
                    m_CoinValueText.DOKill();
                    m_CoinValueText.endValueString = GameSaveData.instance.SetCoin(nVal).ToString();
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

    void OnEnable()
    {
        if (GameSaveData.instance)
        {
            if (m_CoinValue)
            {
                // Each time the popup becomes active, the coin text is set straight to the value
                // SetCoin(0) returns, with no tween.
                m_CoinValue.text = GameSaveData.instance.SetCoin(0).ToString();
            }
        }
        else
        {
            Debug.LogError("GameSaveData.instance : null");
        }
    }

    void OnDisable()
    {

    }
}

/*
 * Builds and runs the fish collection book popup. InitFishBook polls every 0.1 s until
 * GameSaveData and LoadDataTable exist. InitFishList then clones the m_PopupBookItem template
 * under the grid once per fish table row, grows the grid height once per row of cells, and fills
 * each clone with its row and the inventory count at the same position. SetCollectdionCount
 * tallies caught species and total fish, sets this popup's gauge and text, and mirrors the ratio
 * on FishingScene's main screen. ClickItemName is the name cells use with SendMessage to open the
 * info panel. The More Games panel picks distinct random promo images, skipping the current
 * scene's game, and opens the matching store URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PopupBook : MonoBehaviour {
	public GameObject						m_Group;											//출력 시킬 오브젝트들						
	public ScrollRect						m_PopupBookScroll;									//팝업 도감 스크롤 컨트롤 클래스
	public GridLayoutGroup					m_PopupBookGrid;									//Grid를 담는 클래스
	
	public Image							m_TopBar;
	public Button							m_BackButton;										//Back버튼
	public Text								m_Title;											//Title
	public Image							m_FishCollectionGaugeBG;							//게이지 바 배경 이미지
	public Image							m_FishCollectionGaugeBar;							//물고기 도감 현황 Gauge bar
	public Text								m_FishCollectionGaugeText;							//물고기 도감 현황 Gauge text
	public Image							m_FishCollectdionCountBG;							//물고기 도감 합계 배경 이미지
	public Text								m_FishCollectdionCountText;							//물고기 도감 합계 
	public Image							m_PopupBookItemBG;									//물고기 정보 표시 배경
	public PopupBookItem					m_PopupBookItem;									//물고기 이미지
	public PopupBookItemInfo				m_PopupBookItemInfo;								//물고기 정보
	
	PopupBookItem							m_PopupBookItemTemp;								//각 팝업아이템 담당					
	/// <summary>
	/// Keyed by a running count: while no table row is null, key i matches both param[i] and
	/// m_FishInven[i].
	/// </summary>
	public Dictionary<int, PopupBookItem>	m_ViewItems = null;									//도감에 보여지는 물고기 Box						

	//More게임
	public Image							m_MoreGamesBG;										
	public Image[]							m_MoreGames;										//More 게임 3가지
	public Sprite[]							m_MoreGamesList;									//More 게임 그림
	public string[]							m_MoreGamesURLAndroid;								//안드로이드 Play스토어 연결 URL
	int[]									m_MoreGamesIndex;									//Index
	int										m_ThisGame;											//This Game Index
	//끝 MoreGame

	int										m_CollectdionCount;									//수집된 어종 수
	int										m_CollectdionAllCount;								//총 도감의 어종 합계
	public RectTransform					m_rtPopupBookGrid;									//스크롤 size조절 부분
	Vector2									m_Size = Vector2.zero;								//스크롤 받는 사이즈 변수
	FishData.Param							m_FishDataTemp;										//물고기 데이터


	/// <summary>
	/// Hides the More Games panel, so the popup never starts with it open.
	/// </summary>
	void Awake () {
		ClickMoreXButton();
	}

	public void InitFishBook(){				//도감 내용 설정
		// The coroutine is started by its string name and calls InitFishBook again, so this
		// retries every 0.1 s with no limit until both singletons exist.
		if(GameSaveData.instance && LoadDataTable.instance){ InitFishList(); }
		else StartCoroutine("GameSaveDatainstanceCheck");
	}
	IEnumerator GameSaveDatainstanceCheck(){
		yield return new WaitForSeconds(0.1f);
		InitFishBook();
	}
	public void InitFishList(){				//도감 리스트 초기화 함수
		if(m_PopupBookItem){
			if(LoadDataTable.instance){
				if(LoadDataTable.instance.m_FishData){
					if(LoadDataTable.instance.m_FishData.param != null){
						// Index i reads both the table and the inventory, so their lengths must
						// match. On a mismatch no cells are built, but the gauge code after the
						// checks still runs.
						if(LoadDataTable.instance.m_FishData.param.Count == GameSaveData.instance.m_FishInven.Length){
							if(0 < LoadDataTable.instance.m_FishData.param.Count){
								if(m_PopupBookItem) m_PopupBookItem.gameObject.SetActive(true); else { Debug.LogError("m_PopupBookItem : null"); return; }
								// Each call replaces the dictionary with a new one.
								m_ViewItems = new Dictionary<int, PopupBookItem>();
								for(int i=0; i<LoadDataTable.instance.m_FishData.param.Count; ++i){
									if(LoadDataTable.instance.m_FishData.param[i] != null){
										m_FishDataTemp = new FishData.Param();
										m_PopupBookItemTemp = null;
										
										// The template was activated just above, so the clones
										// start active; the template itself is hidden again after
										// the loop.
										m_PopupBookItemTemp = Instantiate(m_PopupBookItem);
										m_ViewItems.Add(m_ViewItems.Count, m_PopupBookItemTemp);
										m_ViewItems[i].name = i.ToString();							//Name Setting, 이름으로 스위칭 안 하니깐 리턴값 데이터 보냄
										m_ViewItems[i].transform.SetParent(m_PopupBookGrid.transform);//Grid Setting
										m_ViewItems[i].transform.localEulerAngles = Vector3.zero;	//Rotate Setting
										m_ViewItems[i].transform.localScale = Vector3.one;			//Scale Setting
										m_FishDataTemp = LoadDataTable.instance.m_FishData.param[i];

										// Height grows once per grid row. With constraintCount 3
										// and 7 fish, i = 0, 3 and 6 each add cellSize.y +
										// spacing.y, which is three rows. The width is copied from
										// the grid's current rect.
										if(i % m_PopupBookGrid.constraintCount == 0){
											m_Size = new Vector2(m_rtPopupBookGrid.sizeDelta.x, m_Size.y + m_PopupBookGrid.cellSize.y + m_PopupBookGrid.spacing.y);
										}

										m_ViewItems[i].SetItem(m_FishDataTemp, GameSaveData.instance.m_FishInven[i].m_FishHaveCount);
										m_FishDataTemp = null;
									} else  Debug.LogError(string.Format("LoadDataTable.instance.m_FishData.param[{0}] : null", i));
								}
								// Applies the accumulated size so the ScrollRect can reach every
								// cell.
								m_rtPopupBookGrid.sizeDelta = m_Size;
								m_PopupBookItem.gameObject.SetActive(false);
							} else { Debug.LogError("LoadDataTable.instance.m_FishData.param.Count : 0"); }
						} else Debug.LogError(string.Format("LoadDataTable.instance.m_FishData.param.Count : {0} != GameSaveData.instance.m_FishInven.Length : {1}", LoadDataTable.instance.m_FishData.param.Count, GameSaveData.instance.m_FishInven.Length));
					} else Debug.Log("LoadDataTable.instance.m_FishData.param : null");
				} else Debug.LogError("LoadDataTable.instance.m_FishData : null");
			} else Debug.Log("LoadDataTable.instance : null");
		} else { Debug.LogError("m_PopupBookItem : null"); }
		m_FishDataTemp = null;
		if(FishingScene.instance.m_FishingMainBG.m_NewFishBookGauge) FishingScene.instance.m_FishingMainBG.m_NewFishBookGauge.fillAmount = 1f;
		else Debug.LogError("FishingScene.instance.m_FishingMainBG.m_NewFishText : null");
		// Runs last, so the main screen gauge ends on the real collection ratio.
		SetCollectdionCount();
	}
	void Start () {}
	void Update () {}
	public void ZeroCountFishRelease(){}
	public void SetCollectdionCount(){				//물고기 도감 합계 설정
		// Only nonzero entries count: the species count goes up by one per entry, and the fish
		// total adds the entry's count. For counts {0, 2, 5} this gives 2 species and 7 fish.
		m_CollectdionCount = m_CollectdionAllCount = 0;
		for(int i=0; i<GameSaveData.instance.m_FishInven.Length; ++i){
			if(0 != GameSaveData.instance.m_FishInven[i].m_FishHaveCount){
				m_CollectdionCount++;
				m_CollectdionAllCount += GameSaveData.instance.m_FishInven[i].m_FishHaveCount;
			}
		}
		if(m_FishCollectdionCountText){
			if(m_ViewItems != null){
				m_FishCollectdionCountText.text = m_CollectdionAllCount.ToString();			//총 마리수
			} else Debug.LogError("m_ViewItems : null");
		} else  Debug.LogError("m_FishCollectdionCountText : null");			

		if(m_FishCollectionGaugeBar){
			// The ratio is over the number of cells built by InitFishList, so that must run first.
			// For example, 2 species out of 8 cells gives 0.25.
			m_FishCollectionGaugeBar.fillAmount = m_CollectdionCount / (float)m_ViewItems.Count; //도감 현황
			if(0.0 != m_FishCollectionGaugeBar.fillAmount){
				// The "###" format turns 25.0 into "25", giving "25%". It writes nothing at all
				// for zero, which is why the zero case sets "0%" directly.
				if(m_FishCollectionGaugeText) { m_FishCollectionGaugeText.text = (m_FishCollectionGaugeBar.fillAmount * 100).ToString("###") + "%"; }
			} else { m_FishCollectionGaugeText.text = "0%"; }
			
			if(FishingScene.instance){
				if(FishingScene.instance.m_FishingMainBG){
					// The "0" format rounds to a whole number and adds no percent sign.
					if(FishingScene.instance.m_FishingMainBG.m_FishBookText)	FishingScene.instance.m_FishingMainBG.m_FishBookText.text = (m_FishCollectionGaugeBar.fillAmount * 100).ToString("0");
					else Debug.LogError("FishingScene.instance.m_FishingMainBG.m_FishBookText : null");
					if(FishingScene.instance.m_FishingMainBG.m_NewFishText){
						if(0.0 != m_FishCollectionGaugeBar.fillAmount)	FishingScene.instance.m_FishingMainBG.m_NewFishText.text = "888";
						else FishingScene.instance.m_FishingMainBG.m_NewFishText.text = "0";
					} else Debug.LogError("FishingScene.instance.m_FishingMainBG.m_NewFishText : null");
					if(FishingScene.instance.m_FishingMainBG.m_NewFishBookGauge)	FishingScene.instance.m_FishingMainBG.m_NewFishBookGauge.fillAmount = m_FishCollectionGaugeBar.fillAmount;
					else Debug.LogError("FishingScene.instance.m_FishingMainBG.m_NewFishText : null");
				} else Debug.LogError("FishingScene.instance.m_NewFishText : null");
			} else Debug.LogError("FishingScene.instance : null");
		} else  Debug.LogError("m_FishCollectionGaugeBar : null");
	}
	
	/// <summary>
	/// The inventory is looked up by pData.Index, not by grid position, and the info panel is given
	/// that entry's count.
	/// </summary>
	void ClickItemName(FishData.Param pData){					//물고기 정보 oepn
		Debug.Log(string.Format("ClickItemName : {0}", pData.Index));
		if(m_PopupBookItemBG){
			if(GameSaveData.instance.m_FishInven[pData.Index] != null){
				m_PopupBookItemInfo.SetInfo(pData, GameSaveData.instance.m_FishInven[pData.Index].m_FishHaveCount);
				m_PopupBookItemBG.gameObject.SetActive(true);
			} else Debug.LogError(string.Format("GameSaveData.instance.m_FishInven[{0}] : null", pData.Index));
		} else { Debug.LogError("m_PopupBookItemBG : null"); }
	}

	public void ClickBackButton(){					//닫기 버튼
		// Closing goes through PopupManager with OFF and plays the close sound if a SoundManager
		// exists.
		if(PopupManager.instance)	{ PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF); if(SoundManager.instance)  SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.CLOSE, true); else { Debug.Log("SoundManager.instance : null"); } }
		else Debug.Log("PopupManager.instance : null");
	}
	void PopupBookItemInfoClose(){					//물고기 정보 종료 버튼													
		if(m_PopupBookItemBG){ m_PopupBookItemBG.gameObject.SetActive(false); }
		else Debug.LogError("m_PopupBookItemBG : null");
	}



	//More Games
	public void MoreGames(){
		if(m_MoreGamesBG){ m_MoreGamesBG.gameObject.SetActive(true); }
		else  Debug.LogError("m_MoreGamesBG : null");
		m_MoreGamesIndex = null;
		// One slot index per promo image shown.
		m_MoreGamesIndex = new int[m_MoreGames.Length];
		
		// Maps the loaded scene to this game's position in m_MoreGamesList. An unknown scene is
		// logged and m_ThisGame keeps its earlier value.
		switch(Application.loadedLevelName){												//지금 게임의 회수
			case "01_Fishing1"	: 		m_ThisGame = 0;									break;
			case "01_Fishing2" 	: 		m_ThisGame = 1;									break;
			case "01_Fishing3"	: 		m_ThisGame = 2;									break;
			case "01_Fishing4"	: 		m_ThisGame = 3;									break;
			default				: 		Debug.LogError(string.Format("Application.loadedLevelName : {0}", Application.loadedLevelName));	break;
		}
		
		// Decrementing i makes the loop draw the same slot again when it hits this game or an
		// earlier pick. With a list of 4, this game at 1 and 3 slots, the result is some order of
		// {0, 2, 3}.
		for(int i=0; i<m_MoreGames.Length; ++i){
			m_MoreGamesIndex[i] = Random.Range(0, m_MoreGamesList.Length);					//리스트 중 셋중의 하나
			if(m_ThisGame == m_MoreGamesIndex[i]) i--;										//지금 게임일 경우 다시 뽑음
			else {
				for(int j=0; j<i; ++j){														//앞의 수와 같을 경우 다시 뽑음
					if(m_MoreGamesIndex[i] == m_MoreGamesIndex[j]) i--;
				}
			}
		}
		for(int i=0; i<m_MoreGames.Length; ++i){
			Debug.Log(m_MoreGamesIndex[i]);
			m_MoreGames[i].sprite = m_MoreGamesList[m_MoreGamesIndex[i]];
		}
	}
	public void ClickMoreXButton(){
		if(m_MoreGamesBG){ m_MoreGamesBG.gameObject.SetActive(false); }
		else  Debug.LogError("m_MoreGamesBG : null");
	}
	void OnEnable(){																		//활성화 시
		// Vector2.one puts the vertical scroll at the top, so the list starts at the first row
		// each time the popup is shown.
		if(m_PopupBookScroll) m_PopupBookScroll.normalizedPosition = Vector2.one; else { Debug.LogError("m_PopupBookScroll : null"); }
		if(m_PopupBookItemBG)  m_PopupBookItemBG.gameObject.SetActive(false);  else Debug.LogError("m_PopupBookItemBG : null");
		ClickMoreXButton();
	}
	void OnDisable()	{}	//비활성화 시
	public void ClickMoreGamesButton(int nType){
		if(Application.internetReachability == NetworkReachability.NotReachable)		//인터넷 연결이 안됐을 경우
			PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.NOTCONNECTNETWORK);
		else {
			// nType is a slot number, mapped through m_MoreGamesIndex into the URL array. The URLs
			// must follow m_MoreGamesList order, and MoreGames must have filled m_MoreGamesIndex
			// before any click.
			Application.OpenURL(m_MoreGamesURLAndroid[m_MoreGamesIndex[nType]]);
			PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);
		}
	}
}

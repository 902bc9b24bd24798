using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// One tile in the book: a species icon, its catch count, a cover shown while the count is zero,
/// and a feature badge.
/// </summary>
public class PopupBookItem : MonoBehaviour {
	public Image					m_BG;											//이미지가 들어갈 배경 (비땡김, 물고기 부수효과 등)
	public Image					m_FishButton;									//이미지
	public Text						m_Count;										//물고기 카운트
	public Image					m_Cover;										//물고기 이미지 가림용 이미지
	public Image					m_ClassImage;									//물고기 클레스 이미지
	/// <summary>
	/// The order must match the indexes used in FishFeature, which follow the FISHFEATURE order.
	/// </summary>
	public Sprite[]					m_FishFeature;									//물고기 부수효과 (Wild, Big, Target, Special, Unique)

	public GameObject 				m_MessageTarget;
	FishData.Param					m_FishData;										//물고기 데이터

	public enum FISHFEATURE {														//물고기 부수효과 리스트
		WILD,																		//<wild> : 20배 보상
		WILD2,																		//<wild x2> : 40배 보상
		WILD3,																		//<wild x3> : 60배 보상
		BIG,																		//<big> : 10배 보상
		BIG2,																		//<big x2> : 20배 보상
		BIG3,																		//<big x3> : 30배 보상
		TARGET,																		//<target> : 빨간색, 보라색, 녹색 타이머
		SPECIAL,																	//<special> : 노란색 타이머 + 특별 이벤트 (슬롯머신, 에그, 상자)
		UNIQUE																		//<unique> : 파란색 타이머 + 특별 아이템 (상어 공격, 작살, 부채)
	}
	void Awake () {}
	void Start () {}
	void Update () {}
	/// <summary>
	/// The FreeCoin entry is an ad tile: no badge, no cover and no count are shown.
	/// </summary>
	public void SetItem(FishData.Param pData, int nCount){							//PopupBook에서 넘겨주는 데이터로 보여질 물고기 정보 설정
		m_FishData = pData;															//물고기 정보
		if(m_FishData != null){
			FishFeature(m_FishData.FishFeature);									//물고기 부수효과
			SetItemImage(m_FishData.ListImage);										//물고기 이미지 셋팅
			if("FreeCoin" == m_FishData.FishFeature){
				m_ClassImage.gameObject.SetActive(false);
				m_Cover.gameObject.SetActive(false);
				return;
			}
			if(m_Count){															//물고기 보유 마릿수
				m_Count.text = nCount.ToString();
				if(nCount == 0)	m_Cover.gameObject.SetActive(true);
				else 			m_Cover.gameObject.SetActive(false);
			} else Debug.LogError("m_Count : null");
		} else Debug.LogError("mFishData : null");
	}
	/// <summary>
	/// Matching ignores case. Unknown strings, FreeCoin among them, leave the badge in its previous
	/// state, and a null string throws.
	/// </summary>
	void FishFeature(string sFishFeature){											//부수효과
		if(null == m_ClassImage){ Debug.LogError("m_ClassImage : null"); return; }
		switch(sFishFeature.ToLower()){
			case "crap"		:
			case "general"	:
			case "bonus"	:	m_ClassImage.gameObject.SetActive(false);			break;	//비땡김, 일반, 보너스 빌보드는 비활성화
			case "wild"		:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.WILD];	break;
			case "wild x2"	:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.WILD2];	break;
			case "wild x3"	:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.WILD3];	break;
			case "big"		:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.BIG];	break;
			case "big x2"	:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.BIG2];	break;
			case "big x3"	:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.BIG3];	break;
			case "target"	:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.TARGET];	break;
			case "special"	:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.SPECIAL];	break;
			case "unique"	:	m_ClassImage.gameObject.SetActive(true);
								m_ClassImage.sprite = m_FishFeature[(int)FISHFEATURE.UNIQUE];	break;
		}
	}
	void SetItemImage(string sName){												//물고기 이미지 셋팅
		if(ItemSpriteManager.instance){
			if(ItemSpriteManager.instance.m_Fish != null){
				if(ItemSpriteManager.instance.m_Fish.Length > 0){
					for(int i=0; i<ItemSpriteManager.instance.m_Fish.Length; ++i){
						if(ItemSpriteManager.instance.m_Fish[i]){
							if(ItemSpriteManager.instance.m_Fish[i].name == sName){
								m_FishButton.sprite = ItemSpriteManager.instance.m_Fish[i];
								if(m_FishData != null){
									if(null != m_Count){
										// The count label is set here only when a sprite matches,
										// so a missing icon leaves it in its prefab state.
										if("FreeCoin" == m_FishData.FishFeature) m_Count.gameObject.SetActive(false);
										else  m_Count.gameObject.SetActive(true);
									} else Debug.LogError("m_Count : null");
								} else Debug.LogError("m_FishData : null");
								break;
							}
						} else Debug.LogError("ItemSpriteManager.instance.m_Fish : null");
					}
				} else Debug.LogError("ItemSpriteManager.instance.m_Fish.Length : 0");
			} else Debug.LogError("ItemSpriteManager.instance.m_Fish : null");
		} else Debug.LogError("ItemSpriteManager.instance : null");
	}
	public void ClickItem(){
		// FreeCoin tiles start an ad instead of opening fish details.
		if("FreeCoin" == m_FishData.FishFeature){											//UnityAds
			if(UnityAdsHelper.instance)	UnityAdsHelper.instance.AdsButtonClick();
			else Debug.LogError("UnityAdsHelper.instance : null");
			return;
		}
		if(m_MessageTarget){																//물고기 정보 팝업 연결
			m_MessageTarget.SendMessage("ClickItemName", m_FishData);
		} else Debug.LogError("m_MessageTarget : null");
	}
	public void AddCountSuccessFish(){														//낚시 성공 시 보유 마릿수 증가
		if(GameSaveData.instance){
			if(m_Count){
				// A first catch is detected from the label text "0", so the label must stay in
				// sync with the saved count.
				if("0" == m_Count.text){															//처음 획득하는 물고기라면
					if(m_ClassImage) m_ClassImage.gameObject.SetActive(false);						//물고기 속성 이미지 숨기고
					else { Debug.LogError("m_ClassImage : null"); return; }
					if(m_Cover)	m_Cover.gameObject.SetActive(false);								//물고기 이미지 커버 비활성화
					else { Debug.LogError("m_Cover : null"); return; }
				}
				if(m_FishData != null){
					// Updates memory, the label and prefs under a key of FISHCOUNT followed by the
					// fish Index, then refreshes the book totals.
					GameSaveData.instance.m_FishInven[m_FishData.Index].m_FishHaveCount++;			//마릿수 증가(Data)
					m_Count.text = GameSaveData.instance.m_FishInven[m_FishData.Index].m_FishHaveCount.ToString(); //텍스트 설정
					if(GameSaveData.instance)	
						GameSaveData.instance.SetPrefs(string.Format("{0}{1}", GameSaveData.FISHPREFSTYPE.FISHCOUNT, m_FishData.Index), GameSaveData.instance.m_FishInven[m_FishData.Index].m_FishHaveCount);
					else  Debug.LogError("GameSaveData.instance : null");
				} else Debug.LogError("m_FishData : null");
				if(PopupManager.instance){
					if(PopupManager.instance.m_PopupBook)	PopupManager.instance.m_PopupBook.SetCollectdionCount();
					else Debug.LogError("PopupManager.instance.m_PopupBook : null");
				} else { Debug.LogError("PopupManager.instance : null"); }
			} else { Debug.LogError("m_Count : null"); return; }
		} else Debug.LogError("GameSaveData.instance : null");
	}
	void OnEnable(){}
	void OnDisable(){}
}

/*
 * Drives one slot in the bait popup. Each SetItem overload puts the slot into a state. With no
 * argument, it shows a closed box and can no longer be clicked. With bait data only, the lock
 * cover and price follow KeepCount. With an inventory entry as well, they follow the owned count.
 * The sprite is found by matching ItemSpriteManager.instance.m_Bait names against ResourcesIcon.
 * ClickItem forwards the bait's Index to m_MessageTarget by name, and UseAllItem shows the cover
 * and price again once the stock runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PopupBaitItem : MonoBehaviour {
	public Image						m_ItemImage;										//이미지
	public Image						m_ItemClose;										//이미지 가림용 닫힌 상자
	public Text							m_ItemPrice;										//아이템
	public Image						m_ItemSelect;										//아이템 선택되면 표시용 이미지
	
	public BaitData.Param				m_BaitData;											//미끼 데이터
	public GameObject					m_MessageTarget;									//PopupManager
	
	bool								m_Empty = false;									//판매용 잉여 아이템 판단, 아이템 지급 완료 시 모두 true;

	[HideInInspector] public BaitInventory	m_Inven = null;										//GameSaveData BaitInventory					  				
	void Awake () {}
	void Start () {}
	//status가 전체 닫혔을 시
	public void SetItem(){
		// Once set, ClickItem returns at once; neither other overload sets this back to false, so
		// the slot stays unclickable for the life of this component.
		m_Empty = true;
		if(m_ItemImage)	{
			if(m_ItemClose)	{
				// The closed-box sprite is copied onto the main image and the separate overlay is
				// hidden, so the box shows once, in the image's own place, not stacked on top.
				m_ItemImage.sprite = m_ItemClose.sprite;										//닫힌 이미지로 변경
				m_ItemImage.gameObject.SetActive(true);											//이미지 보이기
				m_ItemClose.gameObject.SetActive(false);										//닫힌이미지 숨기기
			} else { Debug.LogError("m_ItemClose : null"); }
		} else { Debug.LogError("m_ItemImage : null"); }
		if(m_ItemPrice){ m_ItemPrice.gameObject.SetActive(false); }
		else  Debug.LogError("m_ItemPrice : null");
		if(m_ItemSelect){ m_ItemSelect.gameObject.SetActive(false); }
		else  Debug.LogError("m_ItemSelect : null");
	}
	//status가 판매중 사용불가한
	public void SetItem(BaitData.Param pData){
		if(pData != null){
			m_BaitData = pData;
			if(ItemSpriteManager.instance){
				if(ItemSpriteManager.instance.m_Bait != null){
					if(0 < ItemSpriteManager.instance.m_Bait.Length){
						// Linear scan by sprite asset name; the first match wins. If nothing
						// matches, m_ItemImage keeps whatever sprite it already had. Null entries
						// are logged and skipped.
						for(int i=0; i<ItemSpriteManager.instance.m_Bait.Length; ++i){
							if(null != ItemSpriteManager.instance.m_Bait[i]){
								if(ItemSpriteManager.instance.m_Bait[i].name == pData.ResourcesIcon){
									m_ItemImage.sprite = ItemSpriteManager.instance.m_Bait[i];
									break;
								}
							} else Debug.LogError("ItemSpriteManager.instance.m_Bait[i] : null");
						}
					} else Debug.LogError("ItemSpriteManager.instance.m_Bait.Length : 0");
				} else Debug.LogError("ItemSpriteManager.instance.m_Bait : null");
			} else Debug.LogError("ItemSpriteManager.instance : null");
			// A KeepCount of -1 shows the bait bare. Any other value, including 0, shows the cover
			// and a two-line price, e.g. CoinPrice 120 gives "120 \n COIN".
			if(m_ItemClose)	{
				if(m_ItemPrice)	{
					//미끼의 KeepCount이 -1일 경우만 판매중 사용 불가한 미끼
					if(-1 == m_BaitData.KeepCount){
						m_ItemClose.gameObject.SetActive(false);								//닫힌이미지 숨기기
						m_ItemPrice.gameObject.SetActive(false);								//가격 숨기기
					} else {
						m_ItemClose.gameObject.SetActive(true);
						m_ItemPrice.gameObject.SetActive(true);
						m_ItemPrice.text = string.Format("{0} \n COIN", m_BaitData.CoinPrice);  //가격 설정
					}
				} else Debug.LogError("m_ItemPrice : null");
			} else Debug.LogError("m_ItemClose : null");
			if(m_ItemSelect){  m_ItemSelect.gameObject.SetActive(false); }
			else  Debug.LogError("m_ItemSelect : null");
		} else Debug.LogError("pData : null");
	}
	//구매가 가능한 미끼일경우
	public void SetItem(BaitData.Param pData, BaitInventory pInven){
		if(pData != null){
			if(pData != null)	{ m_BaitData = pData; }
			else { Debug.LogError("pData : null;"); return; }
			// m_BaitData is already assigned when a null inventory returns early here, so
			// ClickItem still sends this bait's Index.
			if(pInven != null)	{ m_Inven = pInven; }
			else { Debug.LogError("pInven : null"); return; }
			if(ItemSpriteManager.instance){
				if(ItemSpriteManager.instance.m_Bait != null){
					if(0 < ItemSpriteManager.instance.m_Bait.Length){
						for(int i=0; i<ItemSpriteManager.instance.m_Bait.Length; ++i){
							if(null != ItemSpriteManager.instance.m_Bait[i]){
								if(ItemSpriteManager.instance.m_Bait[i].name == pData.ResourcesIcon){
									m_ItemImage.sprite = ItemSpriteManager.instance.m_Bait[i];
									break;
								}
							} else Debug.LogError("ItemSpriteManager.instance.m_Bait[i] : null");
						}
					} else Debug.LogError("ItemSpriteManager.instance.m_Bait.Length : 0");
				} else Debug.LogError("ItemSpriteManager.instance.m_Bait : null");
			} else Debug.LogError("ItemSpriteManager.instance : null");
			if(m_ItemClose)	{
				if(m_ItemPrice)	{
					// Only a count of exactly 0 shows the cover and price; -1 and any positive
					// count hide both. A count below -1 leaves their visibility as it was and logs
					// KeepCount.
					if(pInven.m_BaitHaveCount == -1){											//영구소비형 미끼일 경우
						m_ItemClose.gameObject.SetActive(false);
						m_ItemPrice.gameObject.SetActive(false);
					} else if(pInven.m_BaitHaveCount == 0) {									//보유한 수가 0개일경우
						m_ItemClose.gameObject.SetActive(true);
						m_ItemPrice.gameObject.SetActive(true);
						m_ItemPrice.text = string.Format("{0} \n COIN", m_BaitData.CoinPrice);  //가격 설정
					} else if(1 <= pInven.m_BaitHaveCount) {									//보유한 수가 0보다 많을경우
						m_ItemClose.gameObject.SetActive(false);
						m_ItemPrice.gameObject.SetActive(false);
					} else Debug.LogError(string.Format("m_BaitData.KeepCount : {0}", m_BaitData.KeepCount));
				} else Debug.LogError("m_ItemPrice : null");
			} else Debug.LogError("m_ItemClose : null");
			if(m_ItemSelect){  m_ItemSelect.gameObject.SetActive(false); }
			else  Debug.LogError("m_ItemSelect : null");
		} else Debug.LogError("ItemSpriteManager.instance : null");
	}
	//item 선택 시
	public void ClickItem(){
		if(m_Empty) return;																//판매용 잉여 아이템 판단, 아이템 지급 완료 시 모두 true;
		// SendMessage finds the receiver by name, so the target object needs a ClickSelectItem
		// method that accepts the int Index.
		if(m_MessageTarget){ m_MessageTarget.SendMessage("ClickSelectItem", m_BaitData.Index); }
		else  Debug.LogError("m_MessageTarget : null");
	}
	//모든 미끼 소모시 가격 활성화 및 문구 수정
	public void UseAllItem(){
		// Matches the count-0 branch of the inventory overload without reading the inventory, so
		// the caller decides when the stock is used up.
		if(m_ItemClose){ m_ItemClose.gameObject.SetActive(true); }
		else  Debug.LogError("m_ItemClose : null");

		if(m_ItemPrice){
			m_ItemPrice.gameObject.SetActive(true);
			if(m_BaitData != null){ m_ItemPrice.text = string.Format("{0} \n COIN", m_BaitData.CoinPrice); }
			else  Debug.LogError("m_BaitData : null");
		} else  Debug.LogError("m_ItemPrice : null");
	}
	void Update () {}
	void OnEnable(){}
	void OnDisable(){}
}

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Class SelectZone
/// Created : 2017-10-10 20:44:06
/// Modified : 2017-10-28 19:45
/// ver 0.01
/// </summary>
public class SelectZone : MonoBehaviour {

	/******************** Member Values ********************/
	public Image m_uiSelectZoneBG = null;			// 선탤존 배경 이미지 오브젝트
	public Button m_ubSelectZoneBack = null;		// Select Zone 되돌아가기 버튼 오브젝트

	public SelectZoneButton[] m_pSelectZoneButton = null;		// 선택 버튼 오브젝트

	public ZonePopup m_pZonePopup = null;						// 존 팝업 창 오브젝트

	/******************** Member Functions ********************/
	/// <summary>
	/// Function Awake.
	/// 인스턴스 초기화 기능
	/// Created : 2017-10-10 20:45:10
	/// Modified : 2017-10-10 20:45:10
	/// </summary>
	void Awake () {

	}

	/// <summary>
	/// Function Start.
	/// Created : 2017-10-10 20:45:10
	/// Modified : 2017-10-10 20:45:10
	/// </summary>
	void Start () {

	}

	/// <summary>
	/// Function Update.
	/// Created : 2017-10-10 20:45:10
	/// Modified : 2017-10-10 20:45:10
	/// </summary>
	void Update () {
			
	}

	/// <summary>
	/// Function ClickZoneButton.
	/// 존 버튼 클릭 했을때
	/// Created : 2017-10-10 20:45:10
	/// Modified : 2017-10-28 17:15
	/// </summary>
	public void ClickZoneButton(int nIndex) {
		Debug.Log(string.Format("SelectZone - ClickZoneButton(int nIndex) : {0}", nIndex));

		// Without a SceneManager the zone type cannot be stored, so the popup stays closed.
		if (SceneManager.instance) {
			// nIndex is cast straight to ZONETYPE, so each button's index must match the enum
			// order. The type is stored before the popup is shown, so anything the popup does on
			// activation already sees the new zone.
			SceneManager.instance.m_eZoneType = (SceneManager.ZONETYPE)nIndex;

			SetZonePopupActive(true);
		} else {
			Debug.Log("SceneManager.instance : null");
		}		
	}

	/// <summary>
	/// Function ClickOptionButton.
	/// 옵션 버튼 클릭
	/// Created : 2017-10-10 20:45:10
	/// Modified : 2017-10-10 20:45:10
	/// </summary>
	public void ClickOptionButton() {
		Debug.Log("ClickOptionButton()");
	}

	/// <summary>
	/// Function ClickBackButton.
	/// Select Zone 창 뒤로가기 버튼 클릭
	/// Created : 2017-10-10 20:45:10
	/// Modified : 2017-10-10 20:45:10
	/// </summary>
	public void ClickBackButton() {
		Debug.Log("ClickBackButton()");

		SceneManager.instance.SetPageStep(SceneManager.PAGESTEP.COVER);		// 커버 화면으로 돌아감
	}

	/// <summary>
	/// Function SetZonePopupActive.
	/// 팝업창 비활성/활성 해주는 함수
	/// Created : 2017-10-28 17:28
	/// Modified : 2017-10-28 17:28
	/// </summary>
	private void SetZonePopupActive(bool bFlag) {
		if (m_pZonePopup) {
			m_pZonePopup.gameObject.SetActive(bFlag);
		} else {
			Debug.LogError("m_pZonePopup : null");
		}	
	}

	/// <summary>
	/// Function OnEnable.
	/// 활성화 됐을때
	/// Created : 2017-10-28 22:16
	/// Modified : 2017-10-28 22:16
	/// </summary>
	void OnEnable() {
		// Closes the popup every time this screen is enabled, so coming back to it never shows a
		// leftover popup.
		SetZonePopupActive(false);
	}
}

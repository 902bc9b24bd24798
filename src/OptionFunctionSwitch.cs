using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Class OptionFunctionSwitch
/// Created : 2017-11-18 20:28
/// Modified : 2017-11-22 18:16
/// ver 0.01
/// </summary>
public class OptionFunctionSwitch : MonoBehaviour {

	/******************** Member Enums ********************/
	public enum STATE {		// 스위치 상태 열거변수
		OFF,
		ON,
	}

	/******************** Member Values ********************/
	public Image[] m_Switch = null;					// 체인지 스위치
	public Sprite[] m_StateOn = null;				// 스위치가 On 상태일때
	public Sprite[] m_StateOff = null;				// 스위치가 Off 상태일때
	public STATE m_eState = STATE.ON;				// 현재 스위치 상태
	public GameSaveData.OPTIONTYPE m_OptionType = GameSaveData.OPTIONTYPE.LAST;			// 옵션 타입

	/******************** Member Functions ********************/
	/// <summary>
	/// Function Awake.
	/// 인스턴스 초기화 기능
	/// Created : 2017-11-18 20:29
	/// Modified : 2017-11-18 20:29
	/// </summary>
	void Awake () {
		
	}

	/// <summary>
	/// Function Start.
	/// Created : 2017-11-18 20:29
	/// Modified : 2017-11-18 20:29
	/// </summary>
	void Start () {
		
	}

	/// <summary>
	/// Function Update.
	/// Created : 2017-11-18 20:29
	/// Modified : 2017-11-18 20:29
	/// </summary>
	void Update () {
			
	}

	/// <summary>
	/// Function ClicStateMessage.
	/// 메세지 버튼 클릭했을때
	/// OFF : 0 , On : 1
	/// Created : 2017-11-18 20:29
	/// Modified : 2017-11-22 18:16
	/// </summary>
	public void ClicStateMessage(int nType) {

		// nType is 0 for OFF and 1 for ON, matching the enum order.
		m_eState = (STATE)nType;

		Debug.Log(string.Format("ClickButtonMessage - {0}", m_eState));

		// The click sound below plays even when the image arrays are missing.
		if (m_Switch != null) {
			if (m_Switch.Length > 0) {
				// The image whose index equals nType gets element 1 of the chosen state's sprites.
				// Every other image gets element 0 of the opposite array. Example: nType 1 with
				// two images gives image 1 m_StateOn[1] and image 0 m_StateOff[0].
				for (int i=0; i<m_Switch.Length; i++) {
					switch (m_eState) {
						case STATE.ON:
							if (m_StateOn != null) {
								if (m_StateOn.Length > 0) {
									if (nType == i) {
										// Element 1 is read although the check above only ensures
										// one element, so these sprite arrays need at least two
										// entries.
										if (m_StateOn[1]) {
											m_Switch[i].sprite = m_StateOn[1];	// ON
										} else {
											Debug.LogError("m_StateOn[0] : null");
										}											
									} else {
										if (m_StateOff[0]) {
											m_Switch[i].sprite = m_StateOff[0];	// OFF
										} else {
											Debug.LogError("m_StateOff[0] : null");
										}											
									}
								} else {
									Debug.LogError("m_StateOn.Length : 0");
								}
							} else {
								Debug.LogError("m_StateOn : null");
							}

							// Runs once per image, saving the same value each time.
							SetValue(true);
							break;
						case STATE.OFF:
							if (m_StateOff != null) {
				 				if(m_StateOff.Length > 0) {
									if (nType == i) {
										if (m_StateOff[1]) {
											m_Switch[i].sprite = m_StateOff[1];	// ON
										} else {
											Debug.LogError("m_StateOff[0] : null");
										}
										
									} else {
										if (m_StateOn[0]) {
											m_Switch[i].sprite = m_StateOn[0];	// OFF
										} else {
											Debug.LogError("m_StateOn[0] : null");
										}											
									}
								} else {
									Debug.LogError("m_StateOff.Length : 0");
								}
							} else {
								Debug.LogError("m_StateOff : null");
							}

							SetValue(false);
							break;
					}
				}
			} else {
				Debug.LogError("m_Switch.Length : 0");
			}
		} else {
			Debug.LogError("m_Switch : null");
		}

		// 사운드 매니저가 있고
		if (SoundManager.instance) {
			// 스위치 버튼 토글 사운드를 재생시킨다
			SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.BTN, true);
		} else {
			Debug.Log("SoundManager.instance : null");
		}

	}

	/// <summary>
	/// Function LoadValue.
	/// 로딩시, 저장된 값을 가져온 후 설정
	/// Created : 2017-11-22 17:35
	///	Modified : 2017-11-22 18:16
	/// </summary>
	public void LoadValue() {
		// 저장된 옵션 값을 받아온다 
		m_eState = (STATE)GameSaveData.instance.GetPrefs(string.Format("{0}", m_OptionType));

		// The key read above is the name of the m_OptionType enum member, so renaming that member
		// loses the saved value. Loading only redraws the images and saves nothing back, unlike
		// ClicStateMessage.
		if (m_Switch != null) {
			if (m_Switch.Length > 0) {
				for (int i = 0; i < m_Switch.Length; i++) {
					switch (m_eState) {
						case STATE.ON:
							if (m_StateOn != null) {
								if (m_StateOn.Length > 0) {
									// Same layout as ClicStateMessage, with the loaded state's
									// number in place of nType.
									if ((int)m_eState == i) {
										if (m_StateOn[1]) {
											m_Switch[i].sprite = m_StateOn[1];	// ON
										} else {
											Debug.LogError("m_StateOn[0] : null");
										}
									} else {
										if (m_StateOff[0]) {
											m_Switch[i].sprite = m_StateOff[0];	// OFF
										} else {
											Debug.LogError("m_StateOff[0] : null");
										}
									}
								} else {
									Debug.LogError("m_StateOn.Length : 0");
								}
							} else {
								Debug.LogError("m_StateOn : null");
							}
							break;
						case STATE.OFF:
							if (m_StateOff != null) {
								if (m_StateOff.Length > 0) {
									if ((int)m_eState == i) {
										if (m_StateOff[1]) {
											m_Switch[i].sprite = m_StateOff[1];	// ON
										} else {
											Debug.LogError("m_StateOff[0] : null");
										}

									} else {
										if (m_StateOn[0]) {
											m_Switch[i].sprite = m_StateOn[0];	// OFF
										} else {
											Debug.LogError("m_StateOn[0] : null");
										}
									}
								} else {
									Debug.LogError("m_StateOff.Length : 0");
								}
							} else {
								Debug.LogError("m_StateOff : null");
							}
							break;
					}
				}
			} else {
				Debug.LogError("m_Switch.Length : 0");
			}
		} else {
			Debug.LogError("m_Switch : null");
		}

		// 사운드 매니저가 있고
		if (SoundManager.instance) {
			// 스위치 버튼 토글 사운드를 재생시킨다
			SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.BTN, true);
		} else {
			Debug.Log("SoundManager.instance : null");
		}
	}

	/// <summary>
	/// Function SetValue.
	/// 설정된 옵션 값을 저장한다
	/// Created : 2017-11-22 17:35
	/// Modified : 2017-11-22 17:35
	/// </summary>
	private void SetValue(bool bFlag) {
		if (GameSaveData.instance) {
			// True is saved for ON and false for OFF.
			GameSaveData.instance.SetOptionMene(m_OptionType, bFlag);
		} else {
			Debug.LogError("GameSaveData.instance : null");
		}
	}

	/// <summary>
	/// Function OnEnable.
	/// 활성화 됐을때
	/// Created : 2017-11-22 17:43
	/// Modified : 2017-11-22 17:43
	/// </summary>
	void OnEnable() {
	}
}

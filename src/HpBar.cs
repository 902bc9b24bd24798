/*
 * Tracks a hooked fish's stamina during reeling and shows it on a fill image and on the ChamBar's
 * percentage text. On wake it finds the ChamBar, resets the gauge to full, and reads power and
 * length from the fish table row for the type that RodManager reports. Each judged hit goes
 * through HpCalc. HpCalc subtracts the rod's power plus a centre-accuracy bonus, clamps the result
 * at zero, tells the ChamBar the catch succeeded, and then redraws through SetHpRatio. OnEnable
 * resets the gauge so a re-shown bar starts full.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.UI;

public class HpBar : MonoBehaviour
{
	public Image m_uiHPBarBg;
	public Image m_uiHPbg;
	public Image m_uiHP;
	/// <summary>
	/// Current fill fraction, 1 for full and 0 for empty; ResetHp and SetHpRatio keep it equal to
	/// m_uiHP.fillAmount.
	/// </summary>
	public float m_fGaugeRadio = 1.0f;
	/// <summary>
	/// Multiplier on the centre-accuracy bonus in HpCalc; at 5 a dead-centre hit adds 50.
	/// </summary>
	public float m_fFactor = 5.0f;

	//물고기의 체력
	public float m_fFullFishHP;
	/// <summary>
	/// Remaining stamina. It starts at m_fFullFishHP, HpCalc lowers it, and it is held at zero once
	/// it would go below.
	/// </summary>
	public float m_fFishHP;
	public int m_nFishPower;
	public int m_nFishLength;

	//참바
	private ChamBar m_pChamBar;

	//판정별 hp감소량

	public float m_fCenterHitValue;
	/// <summary>
	/// Total removed by the latest HpCalc call: the rod's ItemPower plus m_fCenterHitValue.
	/// </summary>
	public float m_fFishDecreaseValue;

	/// <summary>
	/// Order matters here. The bar reference is fetched first, and the stamina is loaded from the
	/// fish table only after the fill is reset.
	/// </summary>
	void Awake ()
	{
		SetChamBar();//참바 오브젝트 셋팅
		ResetHp(); //체력 셋팅(100퍼센트)
		SetFullFishHp(5,50);//물고기 체력셋팅
	}

	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	//히트바 체력게이지 리셋(전체 100퍼센트로 표시)
	void ResetHp()
	{
		Debug.Log("ResetHp()");

		// Full gauge; the text is set to the literal "100%" instead of being formatted from the
		// fill.
		m_fGaugeRadio = 1f;
		m_uiHP.fillAmount = m_fGaugeRadio;

		// A missing link in the FishingScene chain only logs; the gauge image has already been
		// reset above.
		if(FishingScene.instance)
		{
			if(FishingScene.instance.m_BobberControllerGroup)
			{
				if(FishingScene.instance.m_BobberControllerGroup.m_pChamBar)
				{
					FishingScene.instance.m_BobberControllerGroup.m_pChamBar.m_ChamTimingText.text = "100%";
				}
				else
				{
					Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pChamBar : null" );
				}
			}
			else
			{
				Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null" );
			}
		}
		else
		{
			Debug.LogError("FishingScene.instance : null" );
		}
	}


	//히트바 체력게이지  판정별 감소
	public void SetHpRatio(float fRadio)
	{
		Debug.Log(string.Format("SetHpRatio - fRadio : {0}",fRadio));

		// HpCalc passes remaining over full stamina after clamping at zero, so on that path the
		// value lies in 0..1.
		m_fGaugeRadio = fRadio;
		m_uiHP.fillAmount = m_fGaugeRadio;

		if(FishingScene.instance)
		{
			if(FishingScene.instance.m_BobberControllerGroup)
			{
				if(FishingScene.instance.m_BobberControllerGroup.m_pChamBar)
				{
					// The percentage is read back from fillAmount and rounded to a whole number,
					// so 0.456 shows as "46%".
					FishingScene.instance.m_BobberControllerGroup.m_pChamBar.m_ChamTimingText.text = string.Format("{0}%",(m_uiHP.fillAmount*100).ToString("0"));
				}
				else
				{
					Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pChamBar : null" );
				}
			}
			else
			{
				Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null" );
			}
		}
		else
		{
			Debug.LogError("FishingScene.instance : null" );
		}
	}


	public void SetFullFishHp(int nPower, int nLength)//물고기 체력 셋팅 
	{
		// A missing table, empty list, missing RodManager or null row logs and returns before any
		// field below changes, so the previous stamina stays in place.
		if(LoadDataTable.instance)
		{
			if(LoadDataTable.instance.m_FishData.param != null)
			{
				if(0 < LoadDataTable.instance.m_FishData.param.Count)
				{

					if(RodManager.instance)
					{
						// m_SuccessFishType is used directly as the row index into the fish table.
						if(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType] == null)
						{
							Debug.LogError(
							string.Format("LoadDataTable.instance.m_FishData.param[{0}] : null",
							              RodManager.instance.m_SuccessFishType)
							);

							return;
						}
					}
					else
					{
						Debug.LogError("RodManager.instance : null");
						return;
					}


				}
				else
				{
					Debug.LogError("LoadDataTable.instance.m_FishData.param.Count : 0");	
					return;
				}

			}
			else
			{
				Debug.LogError("LoadDataTable.instance.m_FishData.param : null");	
				return;
			}
		}
		else
		{
			Debug.LogError("LoadDataTable.instance : null");
			return;
		}

		m_nFishPower = LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishPower;

		// A LengthN_Max of -1 is treated as length 1, so stamina equals the fish's power; other
		// values are truncated to int.
		if(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].LengthN_Max == -1)
		{
			m_nFishLength = 1;
		}
		else
		{
			m_nFishLength = (int)LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].LengthN_Max;
		}

		// Stamina is length times power; power 5 and length 50 give 250, and the fish starts at
		// full.
		m_fFullFishHP = m_nFishLength * m_nFishPower;

		m_fFishHP = m_fFullFishHP;

		Debug.Log(string.Format("nPower : {0}, nLength : {1}, FishHP : {2}", m_nFishPower, m_nFishLength, m_fFishHP));
	}

	/// <summary>
	/// fCenterDiff is the marker's distance from ChamBar.m_fCenterValue, the centre hits are judged by.
	/// </summary>
	public void HpCalc(float fCenterDiff) //체력계산
	{
		if(FishingScene.instance)
		{
			if(FishingScene.instance.m_BobberControllerGroup)
			{
				if(FishingScene.instance.m_BobberControllerGroup.m_pChamBar)
				{
					if(FishingScene.instance.m_BobberControllerGroup.m_pChamBar)
					{
						// The bonus falls linearly from 10 at the centre to 1 at half the fail
						// background's width, then is scaled by m_fFactor. With a 200-wide
						// background and factor 5: diff 0 gives 50, diff 50 gives (10-4.5)*5 =
						// 27.5, and diff 100 gives 5.
						m_fCenterHitValue = (10f+((-9f/(FishingScene.instance.m_BobberControllerGroup.m_pChamBar.m_uiChamFailBG.rectTransform.sizeDelta.x/2))  * fCenterDiff)) * m_fFactor;

						if(LoadDataTable.instance)
						{
							if(LoadDataTable.instance.m_RodData.param != null)
							{
								if(0 < LoadDataTable.instance.m_RodData.param.Count)
								{
									if(GameSaveData.instance)
									{

										if(LoadDataTable.instance.m_RodData.param[GameSaveData.instance.m_WearRodIndex] == null)
										{
											Debug.LogError(
												string.Format("LoadDataTable.instance.m_RodData.param[{0}] : null",
												              GameSaveData.instance.m_WearRodIndex)
											);
										}
									}
									else
									{
										Debug.LogError("GameSaveData.instance: null");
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
							Debug.LogError("LoadDataTable.instance : null");
						}

						// The equipped rod's ItemPower, looked up by GameSaveData's worn index, is
						// added to the accuracy bonus. While the bonus is positive, every hit
						// removes more than the rod's power.
						m_fFishDecreaseValue = LoadDataTable.instance.m_RodData.param[GameSaveData.instance.m_WearRodIndex].ItemPower + m_fCenterHitValue;
						m_fFishHP -= m_fFishDecreaseValue;

						// At zero the ChamBar is told the catch succeeded before the gauge redraws
						// to 0%.
						if(m_fFishHP <= 0)
						{
							m_fFishHP = 0;
							FishingScene.instance.m_BobberControllerGroup.m_pChamBar.FinishSucessCham();
						}

						// Redraw with the remaining fraction; 200 of 250 gives 0.8 and "80%".
						SetHpRatio(m_fFishHP/m_fFullFishHP);

						Debug.Log(string.Format("m_fFishDecreaseValue : {0}, m_nFishHP : {1}", m_fFishDecreaseValue, m_fFishHP));
					}
					else
					{
						Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pChamBar : null" );
					}
				}
				else
				{
					Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null" );
				}
			}
			else
			{
				// Reached when the controller group is missing. It schedules a retry of the
				// ChamBar lookup, not of this hit.
				StartCoroutine("ChamBarLoadWait");
				Debug.Log("FishingScene.instance : null" );
			}
		}




	}

	public void SetChamBar() //참바 오브젝트 셋팅
	{
		if(FishingScene.instance)
		{

			if(FishingScene.instance.m_BobberControllerGroup)
			{
				if(FishingScene.instance.m_BobberControllerGroup.m_pChamBar)
				{
					m_pChamBar = FishingScene.instance.m_BobberControllerGroup.m_pChamBar;
				}
				else
				{
					Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pChamBar : null" );
				}
			}
			else
			{
				Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null" );
			}
		}
		else
		{
			Debug.Log("FishingScene.instance : null" );
			// Only a missing FishingScene triggers the retry; missing deeper links just log.
			StartCoroutine("ChamBarLoadWait");
		}
	}

	IEnumerator ChamBarLoadWait()
	{
		// Waits 0.1 s, and SetChamBar starts this again on each try until FishingScene exists.
		yield return new WaitForSeconds(0.1f);
		SetChamBar();
	}

	void OnEnable()
	{
		// Unity calls this after Awake on first enable, so the gauge resets then and again on
		// every later re-enable.
		ResetHp();
	}
}

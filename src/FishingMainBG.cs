/*
 * Handles the main fishing screen's buttons, the fish-book gauge animation and the coin reward
 * panel. Button handlers forward to the popup, sound and ads singletons. InitGaugeAction and
 * BookGaugeActionPlay call each other to lower the gauge step by step toward the book's collection
 * value. SetSuccessResult shows the reward panel, replays the DOTween count animations and starts
 * a two-stage coroutine that waits, fades the panel out, and then deactivates it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class FishingMainBG : MonoBehaviour 
{
	public GameObject	m_Group;
	public Button 		m_FishBook;
	public Text 		m_FishBookText;

	public Image		m_RodIcon;
	public Button 		m_RoidIconBG;
	public Text 		m_RodText;
	public Text 		m_RodTextLevel;
	
	public Image		m_BaitIcon;
	public Button 		m_BaitIconBG;
	public Text 		m_BaitText;
	public Text 		m_BaitLevelText;

	public Image 		m_CoinBG;
	public Button 		m_CoinCharge;
	public Text 		m_CoinValue;
	public Button 		m_FreeCoin;
	public Button 		m_Pause;

	public Image 		m_NewFishBookBG;
	public Image 		m_NewFishBookGauge;
	public Image 		m_NewFishBookGara;
	public Text 		m_NewFishText;

	public DOTweenAnimation 	m_NewFishTextDo;

	public CanvasGroup			m_SuccessCoinInfo;
	public Text 				m_SuccessGetCoinText;
	public DOTweenAnimation 	m_SuccessGetCoin;
	public Text 				m_SuccessToTalCoinText;
	public DOTweenAnimation 	m_SuccessToTalCoin;

	public bool m_BookGaugeCheck = false;
	
	// Use this for initialization
	void Awake () 
	{
		AtiveOffResultText();
	}

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// The int is cast straight to POPUPTYPE, so button events must pass that enum's numeric value.
	/// Sound plays only when the popup manager exists.
	/// </summary>
	public void ClickButton( int nType )
	{
		if( PopupManager.instance )
		{
			PopupManager.instance.SetPopup( ( PopupManager.POPUPTYPE ) nType );
			if( SoundManager.instance ) SoundManager.instance.PlayEffectSound( SoundManager.EFFECTSOUND.OPEN, true ); else Debug.Log( "SoundManager.instance : null" );
		}
		else
		{
			Debug.LogError("PopupManager.instance :  null");
		}
	}
	
	public void ClickAdsButton()
	{
		if( UnityAdsHelper.instance ) UnityAdsHelper.instance.AdsButtonClick();
		else Debug.LogError( "UnityAdsHelper.instance : null" );
	}
	
	/// <summary>
	/// Lowers the gauge by 0.02 each step, with 0.01 s between steps, until it is at or below the
	/// book's collection gauge, then snaps to that value. m_BookGaugeCheck stays true while
	/// stepping. Example: going from 0.5 to 0.3 takes ten steps. If the target is already higher,
	/// the first step snaps the gauge up to it.
	/// </summary>
	public void InitGaugeAction()
	{
		m_BookGaugeCheck = true;
		
		if( m_NewFishBookGauge )
		{
			m_NewFishBookGauge.fillAmount -= 0.02f;
			
			if( PopupManager.instance )
			{
				if( PopupManager.instance.m_PopupBook )
				{
					if( PopupManager.instance.m_PopupBook.m_FishCollectionGaugeBar )
					{
						if( PopupManager.instance.m_PopupBook.m_FishCollectionGaugeBar.fillAmount >= m_NewFishBookGauge.fillAmount )
						{
							m_BookGaugeCheck = false;
							m_NewFishBookGauge.fillAmount = PopupManager.instance.m_PopupBook.m_FishCollectionGaugeBar.fillAmount;
						}
						else
						{
							StartCoroutine("BookGaugeActionPlay");
							
						}
					}
					else
					{
						Debug.LogError("PopupManager.instance.m_PopupBook.m_FishCollectionGaugeBar : null");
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
			Debug.LogError("m_NewFishText : null");
		}
	}
	
	IEnumerator BookGaugeActionPlay( )
	{
		yield return new WaitForSeconds(0.01f);
		
		InitGaugeAction();
	}
	
	/// <summary>
	/// Called from Awake so the reward panel starts hidden.
	/// </summary>
	public void AtiveOffResultText()
	{
		if(m_SuccessCoinInfo)
		{
			m_SuccessCoinInfo.gameObject.SetActive(false);
			
		}
		else
		{
			Debug.LogError("m_SuccessCoinInfo : null");
		}
	}
	
	/// <summary>
	/// Resets the panel to full alpha on each reward, so a new reward made during a fade shows the
	/// panel fully again.
	/// </summary>
	public void SetSuccessResult( int nCoin )
	{		
		
		if( m_SuccessCoinInfo )
		{
			m_SuccessCoinInfo.gameObject.SetActive(true);
			m_SuccessCoinInfo.alpha = 1.0f;
			
		}
		else
		{
			Debug.LogError("m_SuccessCoinInfo : null");
		}
		
		if( m_SuccessGetCoinText )
		{
			m_SuccessGetCoinText.text = string.Empty;
			if(m_SuccessGetCoin)
			{
				// Rewinds and kills the previous tween so that CreateTween builds a fresh one
				// using the new end value.
				m_SuccessGetCoin.DORewind();
				m_SuccessGetCoin.DOKill();
				
				m_SuccessGetCoin.endValueString = nCoin.ToString();
				m_SuccessGetCoin.CreateTween();
				m_SuccessGetCoin.DOPlay();

			}
			else
			{
				Debug.LogError("m_SuccessGetCoin : null");

			}

		}
		else
		{
			Debug.LogError("m_SuccessGetCoinText : null");
		}
		
		if( GameSaveData.instance )
		{
			if( m_SuccessToTalCoinText )
			{
				// The text shows m_Coins before SetCoin runs, and the tween's end value is read
				// after it, so the total animates from the old value to whatever SetCoin leaves.
				// Under the default unchecked cast, a negative nCoin becomes a large unsigned
				// value.
				m_SuccessToTalCoinText.text = GameSaveData.instance.m_Coins.ToString();
				
				GameSaveData.instance.SetCoin( (uint)nCoin );
				
				if(m_SuccessToTalCoin)
				{
					m_SuccessToTalCoin.DORewind();
					m_SuccessToTalCoin.DOKill();
					m_SuccessToTalCoin.endValueString = GameSaveData.instance.m_Coins.ToString();
					m_SuccessToTalCoin.CreateTween();
					m_SuccessToTalCoin.DOPlay();
					
					// The fade is only started when the total tween exists, so without it the
					// panel stays visible. A fade still running from an earlier reward stops first.
					StopCoroutine("FadeOutStateStep1");
					StopCoroutine("FadeOutStateStep2");
					StartCoroutine("FadeOutStateStep1");
					
				}
				else
				{
					Debug.LogError("m_SuccessToTalCoin : null");

				}
			}
			else
			{
				Debug.LogError("m_SuccessToTalCoinText : null");
			}
		}
		else
		{
			Debug.LogError("GameSaveData.instance : null");
		}

		if(SoundManager.instance)
		{
			SoundManager.instance.PlayEffectSound( SoundManager.EFFECTSOUND.COIN, true );
		}
		else
		{
			Debug.Log("SoundManager.instance : null");
		}
		
	}

	/// <summary>
	/// Holds the panel for 3 s, then takes one 0.01 step and hands over to Step2. Starting from
	/// alpha 1, the fade takes about 100 steps, roughly 2.5 s.
	/// </summary>
	IEnumerator FadeOutStateStep1( )
	{
		yield return new WaitForSeconds(3.0f);
		
		m_SuccessCoinInfo.alpha -= 0.01f;
		
		if( m_SuccessCoinInfo.alpha <= 0.0f )
		{
			m_SuccessCoinInfo.alpha = 0.0f;
			m_SuccessCoinInfo.gameObject.SetActive(false);	
		}
		else
		{
			StartCoroutine("FadeOutStateStep2");
		}
	}
	
	/// <summary>
	/// Steps every 0.025 s. The panel is deactivated once alpha reaches 0.
	/// </summary>
	IEnumerator FadeOutStateStep2( )
	{
		yield return new WaitForSeconds(0.025f);
		
		m_SuccessCoinInfo.alpha -= 0.01f;
		
		if( m_SuccessCoinInfo.alpha <= 0.0f )
		{
			m_SuccessCoinInfo.alpha = 0.0f;
			m_SuccessCoinInfo.gameObject.SetActive(false);	
		}
		else
		{
			StartCoroutine("FadeOutStateStep2");
		}
	}
	
}

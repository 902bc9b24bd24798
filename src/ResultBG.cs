/*
 * Fills the fishing result panel for a catch or a miss and handles the buttons on it. ReslutView
 * records the outcome and routes it to one of two methods. ReslutSuccess reads the caught fish's
 * data row by RodManager's fish type. ReslutFail shows a random fish picture and the hint button.
 * The recorded outcome and the coin reward drawn on success are kept until ClickRetry, which
 * resets the cast button and reports them to the main fishing panel. Most missing references and
 * singletons are logged, and the step that needs them is skipped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ResultBG : MonoBehaviour {

	public Text m_FishName;
	public Image m_FishImage;

	public Button m_SuccessRetry;

	public Text m_Desc1;
	public Text m_Desc2;
	public Text m_Desc3;
	public Text m_Desc4;
	/// <summary>
	/// Click prompt shown for both outcomes and hidden again in OnDisable.
	/// </summary>
	public Image m_SuccessClick;
	/// <summary>
	/// Coins drawn by ReslutSuccess and passed to the main panel by ClickRetry. It keeps its last
	/// value when m_Desc4 is unset, since the draw only happens inside that branch.
	/// </summary>
	public int m_SuccessReWardCoin;

	public DG.Tweening.DOTweenAnimation m_DOTweenAnimationFishImage; // DORewind // 돌렸던 Tween 도로 되돌리기 , DOKill

	/// <summary>
	/// Fish picture position captured in Awake and put back by HideFailImage after the fail picture
	/// has been shown.
	/// </summary>
	private Vector3 m_vIntiFishImagePos;

	public Vector3[] m_vFailFishImagePath;
	private int m_FailFishImageMoveIndex;

	/// <summary>
	/// Fish table row picked for the fail picture, from 10 to 23.
	/// </summary>
	private int m_FailIndex;

	public Image m_FailToolTipButton;
	public Image m_FailToolTip;
	public Sprite[] m_FailToolTipImage;

	
	/// <summary>
	/// Page of the fail hint currently shown; set back to 0 whenever the hint is opened.
	/// </summary>
	private int m_FailImageIndex;


	/// <summary>
	/// Hidden by both result paths.
	/// </summary>
	public Image m_SuccessCapture;



	/// <summary>
	/// Two badge slots, filled by ReslutSuccess and all hidden by ReslutFail.
	/// </summary>
	public Image[] m_TargetNew;
	/// <summary>
	/// Index 0 is shown for a catch that SoundManager marks as new. Indices 1, 2 and 3 are the
	/// badges for the Special, Target and Unique features.
	/// </summary>
	public Sprite[] m_TargetNews;
	public DG.Tweening.DOTweenAnimation[] m_dtaTargetNew;



	public enum RESULTLSTATE { SUCCESS, FAIL };
	/// <summary>
	/// Starts as FAIL, so a ClickRetry before any ReslutView takes the fail path.
	/// </summary>
	private RESULTLSTATE m_ResultState = RESULTLSTATE.FAIL;

	
	void Awake()
	{
		if (m_FishImage)
		{
			m_vIntiFishImagePos = m_FishImage.transform.localPosition;
		}
		else
			Debug.LogError("m_FishImage : null");
	}


	// Use this for initialization
	void Start () {
	}




	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The state is stored even when FishingScene is missing, but then nothing on the panel
	/// changes. ClickRetry later reads the stored state to decide which result to report.
	/// </summary>
	public void ReslutView(RESULTLSTATE eState)
	{
		m_ResultState = eState;

		if (FishingScene.instance)
		{
			switch (m_ResultState)
			{
				case RESULTLSTATE.SUCCESS:
				{
					ReslutSuccess();
					// A success sets guide text 7; the fail branch below sets 6 after playing the
					// fail sound.
					FishingScene.instance.SetGuidText(7);
				}
					break;
				case RESULTLSTATE.FAIL:
				{
					ReslutFail();

					if(SoundManager.instance!=null)
					{
						SoundManager.instance.PlayEffectSound(SoundManager.EFFECTSOUND.FAILRESULT, true);
					}
					else
						Debug.LogError("SoundManager.instance : null");

					FishingScene.instance.SetGuidText(6);
				}
					break;
			}
		}
		else
			Debug.LogError("FishingScene.instance : null");
	}
	
	private void ReslutSuccess()
	{

		// Everything below indexes the fish table by RodManager's success fish type. The method
		// therefore returns early unless the table exists, is non-empty and holds a non-null row
		// at that index; the index itself must already lie within the table.
		if(LoadDataTable.instance!=null)
		{
			if (LoadDataTable.instance.m_FishData.param != null)
			{
				if(0<LoadDataTable.instance.m_FishData.param.Count)
				{
					if (RodManager.instance!=null)
					{
						if(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType]==null)
						{
							Debug.LogError(string.Format("LoadDataTable.instance.m_FishData.param[{0}] : null", RodManager.instance.m_SuccessFishType));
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

		if (m_FishName)
		{
			m_FishName.gameObject.SetActive(true);
			m_FishName.text =LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].ENG_FishName;
		}
		else
			Debug.LogError("m_FishName : null");

		if (m_FishImage)
		{
			m_FishImage.gameObject.SetActive(false);
		}
		else
			Debug.LogError("m_FishImage : null");

		if (m_SuccessRetry)
			m_SuccessRetry.gameObject.SetActive(false);
		else
			Debug.LogError("m_SuccessRetry : null");
		
		if (m_Desc1)
		{
			m_Desc1.gameObject.SetActive(true);

			// -1 in both bounds marks a fish with no length, shown as 0. Otherwise a random length
			// between the bounds is shown with the format ##.#, so 12.34 becomes 12.3.
			if(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].LengthS_Min == -1 && LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].LengthS_Max ==-1)
			{
				m_Desc1.text = "Length : 0 in";
			}
			else
			{
				m_Desc1.text = string.Format("Length : {0} in", Random.Range(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].LengthS_Min, LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].LengthS_Max).ToString("##.#"));
			}
		}
		else
			Debug.LogError("m_Desc1 : null");
		
		if (m_Desc2)
		{
			m_Desc2.gameObject.SetActive(true);

			// A level of -1 is displayed as 1.
			if(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishLevel==-1)
			{
				m_Desc2.text = "Fish Level : 1";
			}
			else
			{
				m_Desc2.text = string.Format("Fish Level : {0}", LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishLevel);
			}
		}
		else
			Debug.LogError("m_Desc2 : null");
		
		if (m_Desc3)
		{
			m_Desc3.gameObject.SetActive(true);

			m_Desc3.text = string.Format("Feature : {0}", LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishFeature);
		}
		else
			Debug.LogError("m_Desc3 : null");
		
		if (m_Desc4)
		{
			m_Desc4.gameObject.SetActive(true);

			// The bounds are ints here, so Random.Range excludes the maximum: with 10 and 20 the
			// reward is 10 to 19, and equal bounds give that value.
			m_SuccessReWardCoin = Random.Range(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].RewardCoin_Min, LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].RewardCoin_Max);

			
			m_Desc4.text = string.Format("Earn Coins : {0}", m_SuccessReWardCoin);
		}
		else
			Debug.LogError("m_Desc4 : null");
		
		if (m_SuccessClick)
		{
			m_SuccessClick.gameObject.SetActive(true);
		}else
			Debug.LogError("m_SuccessClick : null");

		if (m_FailToolTipButton)
			m_FailToolTipButton.gameObject.SetActive(false);
		else
			Debug.LogError("m_FailToolTipButton : null");

		if (m_FailToolTip)
			m_FailToolTip.gameObject.SetActive(false);
		else
			Debug.LogError("m_FailToolTip : null");

		if (m_SuccessCapture)
			m_SuccessCapture.gameObject.SetActive(false);
		else
			Debug.LogError("m_SuccessCapture : null");
		
		// The fish picture tween is rebuilt and replayed on each success; ReslutFail, OnDisable
		// and HideFailImage rewind and kill it.
		if(m_DOTweenAnimationFishImage!=null)
		{
			m_DOTweenAnimationFishImage.CreateTween();
			m_DOTweenAnimationFishImage.DOPlay();
		}

		// Feature fish get a feature badge. When SoundManager flags the catch as new, slot 0
		// carries the new badge and the feature badge moves to slot 1 at 0.7 scale. Both arrays
		// are indexed directly, so m_TargetNew needs two entries and m_TargetNews four.
		if(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishFeature=="Special"||
		   LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishFeature=="Target"||
		   LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishFeature=="Unique")
		{
			if(SoundManager.instance!=null)
			{
				if(SoundManager.instance.m_NewSuccess)
				{
					m_TargetNew[0].gameObject.SetActive(true);

					m_TargetNew[0].sprite=m_TargetNews[0];

					m_TargetNew[1].gameObject.SetActive(true);

					switch(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishFeature)
					{
						case "Special":
						
							m_TargetNew[1].sprite=m_TargetNews[1];
							break;
						case "Target":

							m_TargetNew[1].sprite=m_TargetNews[2];
							break;
						case "Unique":

							m_TargetNew[1].sprite=m_TargetNews[3];
							break;
					}

					m_TargetNew[1].transform.localScale=Vector3.one*0.7f;
				}
				else
				{
					// Slot 0 is shown again, since a fail result hides it.
					m_TargetNew[0].gameObject.SetActive(true);

					switch(LoadDataTable.instance.m_FishData.param[RodManager.instance.m_SuccessFishType].FishFeature)
					{
						case "Special":
							
							m_TargetNew[0].sprite=m_TargetNews[1];
							break;
						case "Target":
							
							m_TargetNew[0].sprite=m_TargetNews[2];
							break;
						case "Unique":
							
							m_TargetNew[0].sprite=m_TargetNews[3];
							break;
					}

					m_TargetNew[1].gameObject.SetActive(false);
				}
			}
			else
				Debug.LogError("SoundManager.instance : null");
		}
		else if(SoundManager.instance!=null)
		{
			// Other fish show only the new badge in slot 0, or no badge at all. If SoundManager is
			// missing for such a fish, the badges keep their previous state and nothing is logged.
			if(SoundManager.instance.m_NewSuccess)
			{
				m_TargetNew[0].gameObject.SetActive(true);

				m_TargetNew[0].sprite=m_TargetNews[0];

				m_TargetNew[1].gameObject.SetActive(false);
			}
			else
			{
				m_TargetNew[0].gameObject.SetActive(false);


				m_TargetNew[1].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Hides the success texts, shows a random fish picture that hides itself later, and shows the
	/// hint button and click prompt.
	/// </summary>
	private void ReslutFail()
	{
		if (m_FishName)
			m_FishName.gameObject.SetActive(false);
		else
			Debug.LogError("m_FishName : null");
		
		if (m_FishImage)
		{
			m_FishImage.gameObject.SetActive(true);

			// Integer Random.Range excludes 24, so the row is 10 to 23, and the fish table must
			// have at least 24 rows.
			m_FailIndex = Random.Range(10, 24);

			if (ItemSpriteManager.instance)
			{
				if (ItemSpriteManager.instance.m_Fish != null)
				{
					if(0<ItemSpriteManager.instance.m_Fish.Length)
					{
						if (LoadDataTable.instance!=null)
						{
							if (LoadDataTable.instance.m_FishData!=null)
							{
								if (LoadDataTable.instance.m_FishData.param != null)
								{
									if(0<LoadDataTable.instance.m_FishData.param.Count)
									{
										if (LoadDataTable.instance.m_FishData.param[m_FailIndex]!=null)
										{
											// The first sprite whose name equals the row's ToolTip
											// text is used. If none matches, the image stays
											// visible with its previous sprite and the hide timer
											// is not started. Null sprite entries are logged and
											// skipped.
											for (int i = 0; i < ItemSpriteManager.instance.m_Fish.Length; i++) 
											{
												if (null != ItemSpriteManager.instance.m_Fish[i])
												{
													if (LoadDataTable.instance.m_FishData.param[m_FailIndex].ToolTip == ItemSpriteManager.instance.m_Fish[i].name)
													{
														m_FishImage.sprite = ItemSpriteManager.instance.m_Fish[i];
														m_FishImage.SetNativeSize();
														
														// This 0.85 scale is set back to 1 by HideFailImage.
														m_FishImage.rectTransform.localScale = Vector3.one *0.85f;

														// Started by name; it hides the image after 3.5
														// seconds.
														StartCoroutine("HideFailImage");															
														break;
													}
												}
												else
												{
													Debug.LogError("ItemSpriteManager.instance.m_Fish[i] : null");
												}
											}
										}
										else
											Debug.LogError(string.Format("LoadDataTable.instance.m_FishData.param[{0}]", m_FailIndex));
									}
									else
										Debug.LogError("LoadDataTable.instance.m_FishData.param.Count : 0");
								}
								else
									Debug.LogError("LoadDataTable.instance.m_FishData.param : null");
							}
							else
								Debug.LogError("LoadDataTable.instance.m_FishData : null");
						}
						else
							Debug.LogError("LoadDataTable.instance : null");
					}
					else
						Debug.LogError("ItemSpriteManager.instance.m_Fish.Length : 0");
				}
				else
					Debug.LogError("ItemSpriteManager.instance.m_Fish : null");
			}
			else
				Debug.LogError("ItemSpriteManager.instance : null");

			// Returns the picture's tween to its start and removes it, undoing what ReslutSuccess
			// started on an earlier result.
			if(m_DOTweenAnimationFishImage!=null)
			{
				m_DOTweenAnimationFishImage.DORewind(); // 돌렸던 Tween 도로 되돌리기
				m_DOTweenAnimationFishImage.DOKill();
			}
			else
				Debug.LogError("m_DOTweenAnimationFishImage : null");
		}
		else
			Debug.LogError("m_FishImage : null");
		
		if (m_SuccessRetry)
			m_SuccessRetry.gameObject.SetActive(false);
		else
			Debug.LogError("m_SuccessRetry : null");
		
		if (m_Desc1)
			m_Desc1.gameObject.SetActive(false);
		else
			Debug.LogError("m_Desc1 : null");
		
		if (m_Desc2)
			m_Desc2.gameObject.SetActive(false);
		else
			Debug.LogError("m_Desc2 : null");
		
		if (m_Desc3)
			m_Desc3.gameObject.SetActive(false);
		else
			Debug.LogError("m_Desc3 : null");
		
		if (m_Desc4)
			m_Desc4.gameObject.SetActive(false);
		else
			Debug.LogError("m_Desc4 : null");
		
		if (m_SuccessClick)
		{
			m_SuccessClick.gameObject.SetActive(true);
		}else
			Debug.LogError("m_SuccessClick : null");

		// Only the hint button is shown here; the hint itself opens through
		// ClickFailToolTipButton.
		if (m_FailToolTipButton)
			m_FailToolTipButton.gameObject.SetActive(true);
		else
			Debug.LogError("m_FailToolTipButton : null");

		if (m_FailToolTip)
			m_FailToolTip.gameObject.SetActive(false);
		else
			Debug.LogError("m_FailToolTip : null");

		if (m_SuccessCapture)
			m_SuccessCapture.gameObject.SetActive(false);
		else
			Debug.LogError("m_SuccessCapture : null");

		// Every non-null badge slot is cleared, but only when SoundManager exists; otherwise the
		// slots keep their state.
		if(m_TargetNew!=null)
		{
			if(SoundManager.instance!=null)
			{
				if(0<m_TargetNew.Length)
				{
					for (int i = 0; i < m_TargetNew.Length; i++) 
					{
						if(null!=m_TargetNew[i])
						{
							m_TargetNew[i].gameObject.SetActive(false);
						}
					}
				}
				else
					Debug.LogError("m_TargetNew.Length : 0");
			}
			else
				Debug.LogError("SoundManager.instance : null");
		}
		else
			Debug.LogError("m_New : null");
	}
	
	/// <summary>
	/// 결과 창 Retry Click 이벤트
	/// </summary>
	/// 
	public void ClickRetry()
	{
		// Puts the cast button back to CAST and returns the scene to waiting with guide text 0. It
		// then reports the stored result. A success passes the stored coin reward to the main
		// panel, fills the new-fish book gauge and starts its action. A fail only turns off the
		// result text.
		if (FishingScene.instance)
		{
			if (FishingScene.instance.m_BobberControllerGroup)
			{
				if (FishingScene.instance.m_BobberControllerGroup.m_pRealButton)
				{
					FishingScene.instance.m_BobberControllerGroup.m_pRealButton.SetButtonState(RealButton.REALBUTTONSTATE.CAST); // Cast 무조건 할 수 있는 걸로~
				}
				else
					Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pRealButton : null");
			}
			else
				Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");

			FishingScene.instance.FishingWait();
			FishingScene.instance.SetGuidText(0);


			if (FishingScene.instance.m_FishingMainBG)
			{
				switch (m_ResultState)
				{
					case RESULTLSTATE.SUCCESS:
						FishingScene.instance.m_FishingMainBG.SetSuccessResult(m_SuccessReWardCoin);

						if (FishingScene.instance.m_FishingMainBG)
						{
							FishingScene.instance.m_FishingMainBG.m_NewFishBookGauge.fillAmount = 1f;
						}
						else
							Debug.LogError("FishingScene.instance.m_FishingMainBG : null");


						FishingScene.instance.BookGaugeInitAction();
						break;
					case RESULTLSTATE.FAIL:
						FishingScene.instance.m_FishingMainBG.AtiveOffResultText();
						break;
				}
			}
			else
				Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
		}
		else
			Debug.LogError("FishingScene.instance : null");
	}

	void OnEnable()
	{
	}
	
	void OnDisable()
	{
		// Hiding the panel hides the click prompt and returns the fish picture tween to its start
		// position.
		if (m_SuccessClick)
		{
			m_SuccessClick.gameObject.SetActive(false);
		}
		else
			Debug.LogError("m_SuccessClick : null");

		if (m_DOTweenAnimationFishImage)
		{
			m_DOTweenAnimationFishImage.DORewind(); // 돌렸던 Tween 도로 되돌리기
			m_DOTweenAnimationFishImage.DOKill();
		}
	}


	private IEnumerator HideFailImage()
	{
		// Runs 3.5 seconds after a fail picture is chosen. It stops any iTween on the picture,
		// restores scale 1 and the position captured in Awake, rewinds the tween and hides the
		// picture.
		yield return new WaitForSeconds(3.5f);
		if (m_FishImage)
		{
			iTween.Stop(m_FishImage.gameObject);

			m_FishImage.transform.localScale = Vector3.one;
			m_FishImage.transform.localPosition = m_vIntiFishImagePos;
			
			if(m_DOTweenAnimationFishImage!=null)
			{
				m_DOTweenAnimationFishImage.DORewind(); // 돌렸던 Tween 도로 되돌리기
				m_DOTweenAnimationFishImage.DOKill();
			}
			
			m_FishImage.gameObject.SetActive(false);
		}
		else
			Debug.LogError("m_FishImage : null");
	}
		
	private void FailFishMoveStep1()
	{
		Debug.Log("FailFishMoveStep1");
	}

	public void ClickFailToolTipButton()
	{
		// Opening the hint always starts at page 0, so the sprite array needs at least one entry.
		m_FailImageIndex = 0;

		if (m_FailToolTipButton)
		{
			m_FailToolTipButton.gameObject.SetActive(false);
		}
		else
			Debug.LogError("m_FailToolTipButton : null");

		if (m_FailToolTip)
		{
			m_FailToolTip.gameObject.SetActive(true);

			if (m_FailToolTipImage != null)
			{
				if (m_FailToolTipImage[m_FailImageIndex])
					m_FailToolTip.sprite = m_FailToolTipImage[m_FailImageIndex];
				else
					Debug.LogError("m_FailToolTipImage[0] : null");
			}
			else
				Debug.LogError("m_FailToolTipImage : null");
		}
		else
			Debug.LogError("m_FailToolTip : null");
	}

	public void ClickFialToolTipImage()
	{
		if (m_FailToolTip)
		{
			// Each click moves one page on; past the last page the hint closes and the button
			// returns. With three pages, the clicks show pages 1 and 2, and the third click closes
			// it.
			m_FailImageIndex++;

			if (m_FailToolTipImage != null)
			{
				if(0<m_FailToolTipImage.Length)
				{
					if(m_FailToolTipImage.Length<=m_FailImageIndex)
					{
						m_FailToolTip.gameObject.SetActive(false);
						m_FailToolTipButton.gameObject.SetActive(true);
					}
					else
						m_FailToolTip.sprite = m_FailToolTipImage[m_FailImageIndex];
				}
				else
					Debug.LogError("m_FailToolTipImage : 0");
			}
			else
				Debug.LogError("m_FailToolTipImage : null");
		}
		else
			Debug.LogError("m_FailToolTip : null");
	}

	/// <summary>
	/// Saves into the camera folder on external storage and, once the frame has ended and the file
	/// is written, broadcasts a media scan so the gallery lists the file.
	/// </summary>
	public void ClickCapture()
	{
        if(!System.IO.Directory.Exists("/mnt/sdcard/DCIM/Camera"))
        {
			System.IO.Directory.CreateDirectory ("/mnt/sdcard/DCIM/Camera");
        }
		// The name adds the day, short month name, year, hours, minutes, seconds and tenths of a
		// second, separated by hyphens. Captures a tenth of a second apart therefore get distinct
		// names.
		string filename="ScreenShot" + System.DateTime.Now.ToString("_d-MMM-yyyy-HH-mm-ss-f")+".jpg";
		
        Application.CaptureScreenshot("../../../../DCIM/Camera/" + filename);

		// The screenshot is written at the end of the frame, so the scan waits for it.
		StartCoroutine("ScanScreenShot", filename);
	}

	/// <summary>
	/// Runs at the end of the frame in which the capture was requested. The Java proxies for the
	/// player class, activity, URI and intent are disposed after the broadcast to release their
	/// references.
	/// </summary>
	IEnumerator ScanScreenShot(string filename)
	{
		yield return new WaitForEndOfFrame();

		AndroidJavaClass classPlayer  = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = classPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass classUri =new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uri = classUri.CallStatic<AndroidJavaObject>("parse", "file:///mnt/sdcard/DCIM/Camera/"+filename);

        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", new object[2]{"android.intent.action.MEDIA_SCANNER_SCAN_FILE", uri});

        activity.Call("sendBroadcast", intent);

		intent.Dispose();
		uri.Dispose();
		classUri.Dispose();
		activity.Dispose();
		classPlayer.Dispose();
	}
}

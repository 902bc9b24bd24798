/*
 * Drives two camera effects for a fishing scene. The first effect is a chain of iTween moves.
 * StartCameraMove begins it, and each finished tween calls back through CameraMoveStepEnd into
 * CameraMoving, which steps m_nArrIndex through an offset array until the camera returns to the
 * pose captured in Awake. The second effect is a per-frame alpha fade of a full-screen image.
 * StartCameraMove2 arms it, Update drives it through CameraMoving2, and CameraMoveStepEnd2 ends
 * it. m_eCameraMoveState guards the first chain and m_eCameraMoveType guards the second, so a new
 * run starts only after the previous one has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class FishMainCamera : MonoBehaviour
{
	public enum CAMERAMOVESTATE
	{
		START = 0,
		MOVE,
		END,
	}

	public enum CAMERAMOVETYPE
	{
		TYPE1 = 0,
		TYPE2,
		LAST,
	}
	
	/// <summary>
	/// Set by the first instance to wake. The instance property returns it to other scripts.
	/// </summary>
	private static FishMainCamera _instance;
	
	public DepthOfFieldDeprecated m_pCameraBlur;
	
	public CAMERAMOVESTATE m_eCameraMoveState = CAMERAMOVESTATE.END;

	public CAMERAMOVETYPE m_eCameraMoveType = CAMERAMOVETYPE.LAST;

	/// <summary>
	/// Offsets from m_vCameraInitPos, one per move step. TYPE1 uses m_vTest, and TYPE2 uses
	/// m_vTest2.
	/// </summary>
	public Vector3[] m_vTest; 
	public Vector3[] m_vTest2; 
	public int m_nArrIndex;
	public CAMERAMOVEINFO[] m_pCameraMoveInfo;
	/// <summary>
	/// Captured once in Awake. Every step target and the final return are computed from this
	/// position.
	/// </summary>
	public Vector3 m_vCameraInitPos = Vector3.zero;
	public Vector3 m_vCameraInitRot = Vector3.zero;

	public Canvas		m_Canvas;
	public Image 		m_uiSuccessFadeImage;
	public float 		m_fFadeSpeed = 1.0f;
	public bool			m_bCheckTest = false;

	/// <summary>
	/// A second instance destroys itself and stops there.
	/// </summary>
	void Awake() 
	{
		// This runs before the duplicate check, so even an instance that is about to destroy
		// itself hides its assigned fade image.
		m_uiSuccessFadeImage.gameObject.SetActive(false);
		if( _instance )
		{
			DestroyImmediate( gameObject );
			return;
		}
		else
		{
			_instance = this;
		}

		m_pCameraBlur.enabled = false;

		m_vCameraInitPos = transform.position;
		m_vCameraInitRot = transform.eulerAngles;
	}
	
	// Use this for initialization
	void Start () 
	{	
	}

	/// <summary>
	/// Only the fade effect needs per-frame work. The move chain advances through iTween completion
	/// callbacks.
	/// </summary>
	void Update()
	{
		if( m_eCameraMoveType == CAMERAMOVETYPE.TYPE2 )
		{
			CameraMoving2(Time.deltaTime);
		}
	}

	public static FishMainCamera instance { get { return _instance; } } 

	/// <summary>
	/// Returns early unless the type is LAST, so calls made while a fade is running are ignored.
	/// The alpha starts at 0.1 rather than 0 because CameraMoving2 ends the effect as soon as alpha
	/// is at or below 0. Starting at 0 would end it on the first frame.
	/// </summary>
	public void StartCameraMove2()
	{
		if( m_eCameraMoveType != CAMERAMOVETYPE.LAST )
		{
			return;
		}
		else
		{
			m_eCameraMoveType = CAMERAMOVETYPE.TYPE2;
			m_bCheckTest = false;
			m_uiSuccessFadeImage.gameObject.SetActive(true);
			m_uiSuccessFadeImage.color = new Color( m_uiSuccessFadeImage.color.r,
			                                       m_uiSuccessFadeImage.color.g,
			                                       m_uiSuccessFadeImage.color.b,
			                                       0.1f );
			
			if(FishingScene.instance)
			{
				if(FishingScene.instance.m_GuidText)
				{
					FishingScene.instance.m_GuidText.gameObject.SetActive(false);
				}
				else
				{
					Debug.LogError("FishingScene.instance.m_GuidText : null");
				}
			}
			else
			{
				Debug.LogError("FishingScene.instance : null");
			}
		}
	}
	
	/// <summary>
	/// While m_bCheckTest is false, alpha rises by m_fFadeSpeed per second and stops rising once it
	/// passes 1. When m_bCheckTest is true, alpha falls three times as fast. Reaching 0 ends the
	/// effect. With a speed of 1.0, the rise from 0.1 takes about 0.9 s and the fall from 1 takes
	/// about 0.33 s.
	/// </summary>
	void CameraMoving2(float fTime)
	{
		
		if( m_uiSuccessFadeImage.color.a <= 0.0f )
		{
			CameraMoveStepEnd2();
			return;
		}
		
		if( m_bCheckTest == false )
		{
			if(m_uiSuccessFadeImage.color.a <= 1.0f)
			{
				m_uiSuccessFadeImage.color = new Color( m_uiSuccessFadeImage.color.r,
				                                       m_uiSuccessFadeImage.color.g,
				                                       m_uiSuccessFadeImage.color.b,
				                                       m_uiSuccessFadeImage.color.a + m_fFadeSpeed * fTime );
			}
		}
		else
		{
			m_uiSuccessFadeImage.color = new Color( m_uiSuccessFadeImage.color.r,
			                                       m_uiSuccessFadeImage.color.g,
			                                       m_uiSuccessFadeImage.color.b,
			                                       m_uiSuccessFadeImage.color.a - m_fFadeSpeed * 3.0f * fTime );
		}
	}
	
	/// <summary>
	/// Resetting to LAST is what lets StartCameraMove2 run again.
	/// </summary>
	void CameraMoveStepEnd2()
	{
		m_eCameraMoveType = CAMERAMOVETYPE.LAST;
		m_uiSuccessFadeImage.gameObject.SetActive(false);
	}
	

	/// <summary>
	/// Only starts from END, so a chain that is running is not restarted. The index resets so the
	/// chain begins at the first offset.
	/// </summary>
	public void StartCameraMove()
	{
		if( m_eCameraMoveState == CAMERAMOVESTATE.END)
		{
			m_nArrIndex = 0;
			m_eCameraMoveState = CAMERAMOVESTATE.START;
			CameraMoving();
		}
	}

	/// <summary>
	/// Performs one step of the chain. It tweens to the initial position plus the current offset,
	/// and that tween's oncomplete calls CameraMoveStepEnd, which calls this method again. Once the
	/// index passes the last offset, it tweens back to the initial pose with no callback, so the
	/// chain stops. Example: with three offsets, calls with index 0, 1 and 2 move the camera, and
	/// the call with index 3 returns it and sets END.
	/// </summary>
	void CameraMoving()
	{
		m_eCameraMoveState = CAMERAMOVESTATE.MOVE;

		if( TempCameraMoveType.instance )
		{
			if( TempCameraMoveType.instance.m_eType == TempCameraMoveType.TYPE.TYPE1 )
			{
				if( m_vTest != null )
				{
					if( m_vTest.Length > 0 )
					{
						// An index at or past the end means every offset has been visited. The
						// return tweens carry no oncomplete, which ends the chain here.
						if(m_nArrIndex >= m_vTest.Length)
						{
							m_eCameraMoveState = CAMERAMOVESTATE.END;
							
							iTween.MoveTo(gameObject, 
							              iTween.Hash("position", m_vCameraInitPos,
							                          "easeType", "Linear",
							                          "loopType" , "none",
							                          "Time",0.3f));
							iTween.RotateTo(gameObject, 
							                iTween.Hash("x", m_vCameraInitRot.x,
							                            "easeType", "Linear",
							                            "loopType" , "none",
							                            "Time",0.3f));
						}
						else
						{
							// Offsets are taken from the initial position, not from the previous
							// step, so each entry is an absolute placement around the start pose.
							Vector3 vTargetPos = m_vCameraInitPos + m_vTest[m_nArrIndex];
							iTween.MoveTo(gameObject, 
							              iTween.Hash("position", vTargetPos,
							                          "easeType", "Linear",
							                          "loopType" , "none",
							                          "Time",0.4f,
							                          "oncomplete", "CameraMoveStepEnd",
							                          "oncompletetarget",gameObject));
							
							// Only the first two steps tilt the camera. Each delta is applied to
							// the local angle read at that moment, so in TYPE1 the first step sets
							// -8 degrees, the second adds +2, and the net tilt is -6 before the
							// return.
							if( m_nArrIndex == 0)
							{
								float fTargetRotX = transform.localEulerAngles.x - 8.0f;
								iTween.RotateTo(gameObject, 
								                iTween.Hash("x", fTargetRotX ,
								                            "islocal", true,
								                            "easeType", "Linear",
								                            "loopType" , "none",
								                            "Time",0.4f));
							}
							else if( m_nArrIndex == 1)
							{
								float fTargetRotX = transform.localEulerAngles.x + 2.0f;
								
								iTween.RotateTo(gameObject, 
								                iTween.Hash("x", fTargetRotX,
								                            "islocal", true,
								                            "easeType", "Linear",
								                            "loopType" , "none",
								                            "Time",0.4f));
							}
						}
					}
					else
					{
						Debug.LogError("m_vTest.Length : null");
					}
				}
			}
			else if( TempCameraMoveType.instance.m_eType == TempCameraMoveType.TYPE.TYPE2 )
			{
				if( m_vTest2 != null )
				{
					if( m_vTest2.Length > 0 )
					{
						if(m_nArrIndex >= m_vTest2.Length)
						{
							m_eCameraMoveState = CAMERAMOVESTATE.END;
							
							iTween.MoveTo(gameObject, 
							              iTween.Hash("position", m_vCameraInitPos,
							                          "easeType", "Linear",
							                          "loopType" , "none",
							                          "Time",0.36f));
							iTween.RotateTo(gameObject, 
							                iTween.Hash("x", m_vCameraInitRot.x,
							                            "easeType", "Linear",
							                            "loopType" , "none",
							                            "Time",0.2f));
						}
						else
						{
							Vector3 vTargetPos = m_vCameraInitPos + m_vTest2[m_nArrIndex];
							iTween.MoveTo(gameObject, 
							              iTween.Hash("position", vTargetPos,
							                          "easeType", "Linear",
							                          "loopType" , "none",
							                          "Time",0.5f,
							                          "oncomplete", "CameraMoveStepEnd",
							                          "oncompletetarget",gameObject));
							
							if( m_nArrIndex == 0)
							{
								float fTargetRotX = transform.localEulerAngles.x - 5.0f;
								iTween.RotateTo(gameObject, 
								                iTween.Hash("x", fTargetRotX ,
								                            "islocal", true,
								                            "easeType", "Linear",
								                            "loopType" , "none",
								                            "Time",0.3f));
							}
							else if( m_nArrIndex == 1)
							{
								float fTargetRotX = transform.localEulerAngles.x + 2.0f;
								
								iTween.RotateTo(gameObject, 
								                iTween.Hash("x", fTargetRotX,
								                            "islocal", true,
								                            "easeType", "Linear",
								                            "loopType" , "none",
								                            "Time",0.3f));
							}
						}
					}
					else
					{
						Debug.LogError("m_vTest.Length : null");
					}
				}
				else
				{
					Debug.LogError("m_vTest : null");
				}
			}
		}
		// The increment comes after the tween is started, so the callback call sees the next
		// index. On the return step it moves past the length, which is harmless because
		// StartCameraMove resets it.
		m_nArrIndex++;
	}

	/// <summary>
	/// iTween calls this by name through the oncomplete string, so renaming it silently breaks the
	/// chain.
	/// </summary>
	void CameraMoveStepEnd()
	{
		CameraMoving();
	}
}

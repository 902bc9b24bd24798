/*
 * Persistent singleton that plays sounds through two AudioSources: a looping ambience source for
 * NATURESOUND clips and a one-shot source for EFFECTSOUND clips. Clips are picked from Inspector
 * arrays by enum value, so array order must match enum order. Each play call stops its source
 * first, so a new effect cuts off one still playing, and passing false just silences the source.
 * Success and fail sounds play after short coroutine delays, and the success path records in
 * m_NewSuccess whether the caught fish type is new.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
	private static SoundManager _instance;
	public static SoundManager instance
	{
		get { return _instance; }
	}

	public AudioSource m_NatureSoundSourece;
	public AudioSource m_EffectSoundSourece;
	
	public AudioClip[] m_NatureSoundClip;
	public AudioClip[] m_EffectSoundClip;
	
	public bool m_NewSuccess = false;
						
	public enum NATURESOUND 
	{
		WATER = 0,
		LAST
	}
	
	public enum EFFECTSOUND 
	{
		POWER = 0, //파워게이지
		THROW, //낚시줄 던질때 
		IN, //찌가떨어질때 
		BELL, //베이트에 입질한 딸랑이
		BITE, //바늘에 물고기 입질
		FIGHT, //낚시찌 잡아댕길때
		SUCCESS, //물고기 낚시 성공!
		FAIL, //물고기 낚시 실패
		OPEN, //팝업열었을때
		CLOSE,
		BTN, //버튼 눌려졌을때
		COIN, //코인
		FAILRESULT,
		NEWSUCCESS,
		LAST
	}

	#region MonoBehaviour Function
	
	void Awake() 
	{
		// Returning here keeps a destroyed duplicate from restarting the ambience, so only the
		// surviving instance starts the looping water sound.
		if(_instance) 
		{
			Object.DestroyImmediate(gameObject);
			return;
		}
		else 
		{
			DontDestroyOnLoad(gameObject);
			_instance = this;
		}
		
		PlayNatureSound(NATURESOUND.WATER, true);
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	#endregion
	
	public void PlayNatureSound(NATURESOUND eSound, bool bOnOFF)
	{
		if(m_NatureSoundSourece)
		{
			m_NatureSoundSourece.Stop();

			if(bOnOFF)
			{
				if(m_NatureSoundClip != null)
				{
					if(0 < m_NatureSoundClip.Length)
					{
						if(null != m_NatureSoundClip[(int)eSound])
						{
							m_NatureSoundSourece.clip = m_NatureSoundClip[(int)eSound];
							m_NatureSoundSourece.loop = true;
							
							// Nothing plays when the source's GameObject is inactive, though the
							// clip is still assigned and set to loop.
							if(m_NatureSoundSourece.gameObject.active)
							{
								m_NatureSoundSourece.Play();
							}
						}
						else
						{
							Debug.LogError(string.Format("m_NatureSoundClip[{0}] : ", eSound));		
						}
					}
					else
					{
						Debug.LogError("m_NatureSoundClip.Length : 0");		
					}
				}
				else
				{
					Debug.LogError("m_NatureSoundClip : null");		
				}
			}
		}
		else
		{
			Debug.LogError("m_NatureSoundSourece : null");
		}	
	}
	
	public void PlayEffectSound(EFFECTSOUND eSound, bool bOnOFF)
	{
		if(m_EffectSoundSourece)
		{
			m_EffectSoundSourece.Stop();
			
			if(bOnOFF)
			{
				if(m_EffectSoundClip != null)
				{
					if(0 < m_EffectSoundClip.Length)
					{
						if(null != m_EffectSoundClip[(int)eSound])
						{
							m_EffectSoundSourece.clip = m_EffectSoundClip[(int)eSound];
							m_EffectSoundSourece.loop = false;
							

							if(m_EffectSoundSourece.gameObject.active)
							{
								m_EffectSoundSourece.Play();
							}	
						}
						else
						{
							Debug.LogError(string.Format("m_EffectSoundSourece[{0}] : ", eSound));										
						}
					}
					else
					{
						Debug.LogError("m_EffectSoundClip.Length : 0");		
					}
				}
				else
				{
					Debug.LogError("m_EffectSoundClip : null");				
				}
			}
		}
		else
		{
			Debug.LogError("m_EffectSoundSourece : null");
		}	
	}
	
	/// <summary>
	/// Works like the two-argument overload, except that the clip starts fDelay seconds later
	/// through PlayDelayed.
	/// </summary>
	public void PlayEffectSound(EFFECTSOUND eSound, float fDelay, bool bOnOFF)
	{
		if(m_EffectSoundSourece)
		{
			m_EffectSoundSourece.Stop();
			
			if(bOnOFF)
			{
				if(m_EffectSoundClip != null)
				{
					if(0 < m_EffectSoundClip.Length)
					{
						if(null != m_EffectSoundClip[(int)eSound])
						{
							m_EffectSoundSourece.clip = m_EffectSoundClip[(int)eSound];
							m_EffectSoundSourece.loop = false;
							

							if(m_EffectSoundSourece.gameObject.active)
							{
								m_EffectSoundSourece.PlayDelayed(fDelay);
							}	
						}
						else
						{
							Debug.LogError(string.Format("m_EffectSoundSourece[{0}] : ", eSound));										
						}
					}
					else
					{
						Debug.LogError("m_EffectSoundClip.Length : 0");		
					}
				}
				else
				{
					Debug.LogError("m_EffectSoundClip : null");				
				}
			}
		}
		else
		{
			Debug.LogError("m_EffectSoundSourece : null");
		}	
	}
	
	public void PlayFailSound()
	{
		StartCoroutine("DelayFailSound");
	}
	
	/// <summary>
	/// m_NewSuccess is reset on failure so that it only ever reflects the latest success check.
	/// </summary>
	IEnumerator DelayFailSound()
	{
		yield return new WaitForSeconds(0.5f);		
		PlayEffectSound(EFFECTSOUND.FAIL, true);
		m_NewSuccess = false;
	}
	
	public void PlaySuccessSound()
	{
		StartCoroutine("DelaySuccessSound");		
	}
	
	IEnumerator DelaySuccessSound()
	{
		yield return new WaitForSeconds(0.1f);
		if(GameSaveData.instance)
		{
			if(RodManager.instance)
			{
				// The pref key is the FISHCOUNT enum name followed by the caught fish type, so a
				// type printing as 3 gives "FISHCOUNT3". A stored count of 0 means this type has
				// not been recorded, so the new-catch sound plays and m_NewSuccess is set.
				if(GameSaveData.instance.GetPrefs(string.Format("{0}{1}", GameSaveData.FISHPREFSTYPE.FISHCOUNT, RodManager.instance.m_SuccessFishType)) == 0)
				{
					PlayEffectSound(SoundManager.EFFECTSOUND.NEWSUCCESS, true);
					m_NewSuccess = true;
				}	
				else
				{
					PlayEffectSound(SoundManager.EFFECTSOUND.SUCCESS, true);	
					m_NewSuccess = false;
				}
			}
			else
			{
				Debug.LogError("RodManager.instance : null");
			}
		}
		else
		{
			Debug.LogError("GameSaveData.instance : null");	
		}
	}
}

/*
 * Fades a CanvasGroup in or out in fixed steps. SetFade sets the group's starting alpha and starts
 * the matching coroutine by name. Each coroutine step waits 0.1 seconds, moves alpha by
 * m_fFadeSpeed, and starts itself again until alpha reaches 1 or 0. With the default speed of 0.1,
 * a full fade takes about ten steps, or roughly one second.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class BobberCamera : MonoBehaviour 
{
	public enum FADESTATE
	{
		IN = 0,
		OUT,
		LAST,
	} 

	public SmoothFollow m_pSmoothFollow;
	public CanvasGroup 	m_ugGorup;
	
	public FADESTATE 	m_eFadeState = FADESTATE.LAST;
	public float 		m_fFadeSpeed = 0.1f;
	// Use this for initialization
	void Awake () 
	{
		}

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Sets the start alpha first, so a fade always runs over the full range. LAST only records the
	/// state and changes nothing. With no group assigned, this logs an error and leaves
	/// m_eFadeState unchanged.
	/// </summary>
	public void SetFade( FADESTATE eState )
	{
		if( m_ugGorup )
		{
			m_eFadeState = eState;
			switch( m_eFadeState )
			{
			case FADESTATE.IN :
				m_ugGorup.alpha = 0.0f;
				StartCoroutine( "FadeInState" );
				break;
				
			case FADESTATE.OUT :
				m_ugGorup.alpha = 1.0f;
				StartCoroutine( "FadeOutState" );
				break;
				
			case FADESTATE.LAST :
				break;
			}
		}
		else
		{
			Debug.LogError("m_ugGorup : null");
		}
	}
	
	/// <summary>
	/// Starts itself again rather than looping, and clamps to exactly 1 on the last step.
	/// </summary>
	IEnumerator FadeInState( )
	{
		yield return new WaitForSeconds( 0.1f );
		
		m_ugGorup.alpha += m_fFadeSpeed;
		
		if( m_ugGorup.alpha >= 1.0f )
		{
			m_ugGorup.alpha = 1.0f;
		}
		else
		{
			StartCoroutine( "FadeInState" );
		}
	}
	
	IEnumerator FadeOutState( )
	{
		yield return new WaitForSeconds( 0.1f );
		
		m_ugGorup.alpha -= m_fFadeSpeed;
		
		if( m_ugGorup.alpha <= 0.0f )
		{
			m_ugGorup.alpha = 0.0f;
		}
		else
		{
			StartCoroutine( "FadeOutState" );
		}
	}
}

/*
 * Plays a single pulse on a mesh. The mesh is hidden at Awake. SetPointEffectOn shows it at alpha
 * 0 and starts FADEIN. Update then raises the material's _Color alpha by m_fFadeSpeed per second
 * up to 0.5, switches to FADEOUT, lowers it to 0, and hides the mesh again. Progress is read back
 * from the material each frame, and m_fSaveAlpha only holds the latest value. At a speed of 1.0,
 * the pulse lasts about one second.
 */
using UnityEngine;

public class FishPointEffect : MonoBehaviour {

	public enum FADESTATE
	{
		FADEIN = 0,
		FADEOUT,
		LAST,
	} 

	public MeshRenderer m_pMeshRenderer;
	public float m_fSaveAlpha;
	public FADESTATE m_eFadeState = FADESTATE.LAST;
	public float m_fFadeSpeed = 1.0f;
	// Use this for initialization
	void Awake () 
	{
		m_pMeshRenderer.enabled = false;
	}

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch( m_eFadeState )
		{
		case FADESTATE.FADEIN :
			
			// The color is always written as white, so only alpha carries state between frames.
			m_fSaveAlpha = m_pMeshRenderer.material.GetColor("_Color").a + m_fFadeSpeed * Time.deltaTime;

			if(m_fSaveAlpha >= 0.5f)
			{
				m_fSaveAlpha = 0.5f;
				m_eFadeState = FADESTATE.FADEOUT;
				m_pMeshRenderer.material.SetColor("_Color", new Color ( 1, 1, 1, m_fSaveAlpha ) );
			}
			m_pMeshRenderer.material.SetColor("_Color", new Color ( 1, 1, 1, m_fSaveAlpha ) );

			break;
		case FADESTATE.FADEOUT :
			
			m_fSaveAlpha = m_pMeshRenderer.material.GetColor("_Color").a - m_fFadeSpeed * Time.deltaTime;
			
			if(m_fSaveAlpha <= 0.0f)
			{
				// Clamping to exactly 0 and setting LAST stops further updates before the renderer
				// is disabled.
				m_fSaveAlpha = 0.0f;
				m_eFadeState = FADESTATE.LAST;
				m_pMeshRenderer.material.SetColor("_Color", new Color ( 1, 1, 1, m_fSaveAlpha ) );
				SetPointEffectOff();

			}
			m_pMeshRenderer.material.SetColor("_Color", new Color ( 1, 1, 1, m_fSaveAlpha ) );
			
			break;
		}
	}

	public void SetPointEffectOff()
	{
		if(m_pMeshRenderer)
		{
			m_pMeshRenderer.enabled = false;

		}
		else
		{
			Debug.LogError("m_pMeshRenderer : null");
		}
	}

	/// <summary>
	/// Resets alpha to 0, so calling this during a pulse restarts it from the beginning.
	/// </summary>
	public void SetPointEffectOn()
	{
		if(m_pMeshRenderer)
		{
			m_pMeshRenderer.enabled = true;
			m_pMeshRenderer.material.SetColor("_Color", new Color ( 1, 1, 1, 0.0f ) );

			m_eFadeState = FADESTATE.FADEIN;
		}
		else
		{
			Debug.LogError("m_pMeshRenderer : null");
		}
	}

}

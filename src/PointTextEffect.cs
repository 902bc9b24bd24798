/*
 * Shows a floating point text at a world position's screen point, then drifts it upward and fades
 * the text out in Update. SetScreenPotion starts a run only when none is moving. When the text
 * alpha reaches zero, the state becomes END and the object is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointTextEffect : MonoBehaviour {
	static PointTextEffect	_instance;
	
	public enum POINTEFFECTSTATE {
		MOVE,
		END
	}

	public Camera									m_pMainCamera;
	public GameObject								m_goPotinTextEffect;
	public Image									m_uiImage;
	public Text										m_utText;

	public POINTEFFECTSTATE							m_ePointEffectStgate	= POINTEFFECTSTATE.END;

	public float									m_fUpSpeed				= 20f;

	public float									m_fFadeSpeed			= 0.1f;
	
	public static PointTextEffect instance { 
		get {
			return _instance; 
		}		
	}
	void Awake() {
		if(_instance) {
			DestroyImmediate(gameObject);
		}
		else {
			_instance		= this;
		}		
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		switch(m_ePointEffectStgate) {
		case POINTEFFECTSTATE.MOVE:
			transform.Translate(Vector3.up * Time.deltaTime * m_fUpSpeed);
	
			// Alpha drops by m_fFadeSpeed per second. At the default 0.1, a text starting at alpha
			// 1 takes about ten seconds to vanish.
			m_utText.color		= new Color(m_utText.color.r, m_utText.color.g, m_utText.color.b, m_utText.color.a - (m_fFadeSpeed * Time.deltaTime));

			if(0.0f >= m_utText.color.a) {
				m_ePointEffectStgate		= POINTEFFECTSTATE.END;
				gameObject.SetActive(false);			
			}
			break;
		case POINTEFFECTSTATE.END:
			break;
		}
	}

	public void SetScreenPotion(Vector3 vPos, string sPoint) {
		// Calls made while a run is moving are ignored, not queued.
		if(m_ePointEffectStgate == POINTEFFECTSTATE.MOVE) {
			return;
		}
		m_utText.text							= sPoint;
		// The world position is converted to screen pixels. The object is not activated here, so
		// after an END that deactivated it, Update runs only once something else enables it.
		transform.position					= m_pMainCamera.WorldToScreenPoint(vPos);
		m_ePointEffectStgate					= POINTEFFECTSTATE.MOVE;
		m_utText.color						= Color.white;
		m_uiImage.color						= Color.white;
	}
}

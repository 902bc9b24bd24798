/*
 * Slides a side info panel in and out with iTween when its button is clicked, and swaps the button
 * sprite indexed by the state (0 hide, 1 view). Clicks are ignored while a slide runs:
 * ClickInfoButton sets m_bMoveCheck, and MoveEnd, called by iTween on completion, clears it. Awake
 * and OnEnable set the state to HIDE.
 */
using UnityEngine;
using UnityEngine.UI;

public class SideInfoButton : MonoBehaviour {

	public Image m_uiSideInfoButton;

	public Sprite[] m_usSideInfoSprite;

	public enum BUTTONSTATE { HIDE = 0, VIEW }
	public BUTTONSTATE		m_eButtonStete;

	private bool		m_bMoveCheck;

	public float		m_fSideMoveSpeed = 0.3f;

	// Use this for initialization
	void Awake()
	{
		SideInfoInit();
	}

	private void SideInfoInit()
	{
		m_eButtonStete = BUTTONSTATE.HIDE;

		SetSideInfoButton();
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// sprite 변경
	/// </summary>
	private void SetSideInfoButton()
	{
		// Only VIEW is handled. The view sprite and y 267 apply at the start of the slide in,
		// while the hide sprite and y 234 wait for MoveEnd. At init, with the state at HIDE, this
		// changes nothing.
		switch (m_eButtonStete)
		{
			case BUTTONSTATE.VIEW:
				transform.localPosition = new Vector3(transform.localPosition.x, 267f, transform.localPosition.z);

				m_uiSideInfoButton.sprite = m_usSideInfoSprite[(int)m_eButtonStete];
				m_uiSideInfoButton.SetNativeSize();
				break;
		}
	}

	public void ClickInfoButton()
	{
		if (m_bMoveCheck)
			return;

		m_bMoveCheck = true;

		switch (m_eButtonStete)
		{
			case BUTTONSTATE.HIDE:
				m_eButtonStete = BUTTONSTATE.VIEW;
				iTween.MoveTo(gameObject, iTween.Hash("x", -27f, "islocal", true, "easeType", "Linear", "loopType", "none", "Time", m_fSideMoveSpeed, "oncomplete", "MoveEnd", "oncompletetarget", gameObject));
				break;
			case BUTTONSTATE.VIEW:
				m_eButtonStete = BUTTONSTATE.HIDE;
				iTween.MoveTo(gameObject, iTween.Hash("x", 242f, "islocal", true, "easeType", "Linear", "loopType", "none", "Time", m_fSideMoveSpeed, "oncomplete", "MoveEnd", "oncompletetarget", gameObject));
				break;
		}

		SetSideInfoButton();
	}

	private void MoveEnd()
	{
		m_bMoveCheck = false;

		switch (m_eButtonStete)
		{
			case BUTTONSTATE.HIDE:
				m_uiSideInfoButton.sprite = m_usSideInfoSprite[(int)m_eButtonStete];
				m_uiSideInfoButton.SetNativeSize();

				transform.localPosition = new Vector3(transform.localPosition.x, 234f, transform.localPosition.z);
				
				break;
		}

		
	}

	void OnEnable()
	{
		SideInfoInit();
	}
}

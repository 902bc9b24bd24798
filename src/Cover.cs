/*
 * Holds the cover screen's image and loading-bar references. Clicking the cover switches the
 * shared SceneManager to the fishing page step, or logs an error when no SceneManager instance
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cover : MonoBehaviour {

	public Image						m_uiCover;

	public Image						m_uiLoadingBarBG;
	public Image						m_uiLoadingBar;

	public float						m_fLoadingBarFillAspect;

	public enum COVERLOADSTATE { START=0, END, LAST};
	public COVERLOADSTATE				m_eLoadState = COVERLOADSTATE.END;

	public float						m_fLoadSpeed = 0.001f;

	// Use this for initialization
	void Awake()
	{
	}

	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Empties the loading bar and marks loading as started.
	/// </summary>
	void Reset()
	{
		m_fLoadingBarFillAspect = 0;

		m_uiLoadingBar.fillAmount = m_fLoadingBarFillAspect;

		m_eLoadState = COVERLOADSTATE.START;
	}

	public void ClickCoverPage()
	{
		if (SceneManager.instance)
		{
			SceneManager.instance.SetPageStep(SceneManager.PAGESTEP.FISHING);
		}
		else
			Debug.LogError("SceneManager.instance : null");
	}

}

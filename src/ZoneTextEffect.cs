/*
 * Shows a zone name that rises and fades out. StartFadeMove places it at y = 95 + 8.5 × zone index
 * (index 2 gives 112), sets full alpha and starts HideZoneText. Every 0.1 seconds that routine
 * lowers alpha by 0.05 and lifts the text one unit, restarting itself until alpha reaches 0, after
 * about 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ZoneTextEffect : MonoBehaviour
{

	public Text m_Text;

	public CanvasGroup m_CanvasGroup;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartFadeMove(RodManager.LIVEZONETYPE eZone)
	{
		if (m_CanvasGroup)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, 95f + ((int)eZone * 8.5f), transform.localPosition.z);

			if (m_Text)
			{
				m_Text.text = eZone.ToString();
			}
			else
				Debug.LogError("m_Text : null");

			m_CanvasGroup.alpha = 1;
			m_CanvasGroup.gameObject.SetActive(true);

			StartCoroutine("HideZoneText");
		}
		else
			Debug.LogError("m_CanvasGroup : null");
	}

	IEnumerator HideZoneText()
	{
		yield return new WaitForSeconds(0.1f);

		m_CanvasGroup.alpha -= 0.05f;
		m_CanvasGroup.transform.localPosition += Vector3.up;
		
		if (m_CanvasGroup.alpha <= 0)
		{
			m_CanvasGroup.alpha = 0;
			m_CanvasGroup.gameObject.SetActive(false);
		}
		else
		{
			StartCoroutine("HideZoneText");
		}
	}
}

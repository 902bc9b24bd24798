using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scroll view, grid and cell list for the rod popup; it has no behaviour of its own.
/// </summary>
public class PopupRodScroll : MonoBehaviour
{
	public ScrollRect m_RodScroll = null;
	public GridLayoutGroup m_Grid = null;
	public PopupRodItem[] m_RodItem = null;

	// Use this for initialization
	void Start()
	{ }

	// Update is called once per frame
	void Update()
	{ }
}

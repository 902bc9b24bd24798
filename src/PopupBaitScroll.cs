using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds the scroll view, grid and tile array for the bait list; it has no behaviour of its own.
/// </summary>
public class PopupBaitScroll : MonoBehaviour {
	public ScrollRect				m_BaitScroll;										//미끼 스크롤				
	public GridLayoutGroup			m_Grid;												//미끼 정렬
	public PopupBaitItem[]			m_BaitItem;											//미끼 아이템 목록
	void Awake () {}
	void Start () {}
	void Update () {}
	void OnEnable(){}
	void OnDisable(){}
}

using UnityEngine;

/// <summary>
/// 참게이지 성공 판정 부분 스크립트
/// </summary>
public class ChamSuccessRange : MonoBehaviour
{
    #region
    /// <summary>
    /// 성공범위 크기 변경 때문에 사용
    /// </summary>
    public RectTransform m_rtSuccesRange;
    public BoxCollider2D m_bcSuccesRange;
    #endregion
    #region Value
    /// <summary>
    /// 성공범위에 닿았는가?
    /// </summary>
    public bool m_bTrigger;
    #endregion

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
    }
    #region events
    private void OnTriggerEnter2D(Collider2D pCol)
    {
        if ( pCol.CompareTag("MoveBar"))
        {
            m_bTrigger = true;
        }
    }

    private void OnTriggerStay2D(Collider2D pCol)
    {

    }

    /// <summary>
    /// Clears only for the marker, so other colliders leaving cannot reset the flag.
    /// </summary>
    private void OnTriggerExit2D(Collider2D pCol)
    {
        if ( pCol.CompareTag("MoveBar"))
        {
            m_bTrigger = false;
        }
    }
    #endregion

    /// <summary>
    /// 참게이지 길이 변경
    /// </summary>
    /// <param name="nVal">참게이지 길이</param>
    public void InitWidth(int nVal)
    {
        Debug.Log(string.Format("nVal : {0}", nVal));
        m_rtSuccesRange.sizeDelta = new Vector2(nVal, m_rtSuccesRange.sizeDelta.y);
        m_bcSuccesRange.size = new Vector2(nVal, m_bcSuccesRange.size.y);
    }

}

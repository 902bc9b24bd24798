/*
 * Sets m_bTrigger while an object tagged MoveBar overlaps this line's 2D trigger, so
 * ChamBar.CheckChamTiming can read it at the moment of a hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChamPerfectLine : MonoBehaviour
{
    #region IMage
    public Image m_uiPerfectRange;
    #endregion

    public bool m_bTrigger;
    void Awake()
    {
        m_bTrigger = false;
    }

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
        if (pCol.CompareTag("MoveBar"))
        {
            m_bTrigger = true;
        }
    }

    private void OnTriggerStay2D(Collider2D pCol)
    {
    }

    /// <summary>
    /// Leaving clears the flag, so it holds only during overlap.
    /// </summary>
    private void OnTriggerExit2D(Collider2D pCol)
    {
        if (pCol.CompareTag("MoveBar"))
        {
            m_bTrigger = false;
        }
    }
    #endregion
}

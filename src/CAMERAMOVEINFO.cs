/*
 * Pairs an array of target positions with an array of move times.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public struct CAMERAMOVEINFO
{
	public Vector3[] m_vTargetPos;
	public float[] m_fMoveTime;
}

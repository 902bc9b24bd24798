using UnityEngine;
using System.Collections;

public class RodHook : MonoBehaviour
{
	public BoneCheckPos		m_pBoneConnectFish;		// BoneCheckPos
	public BoneCheckPos		m_pBoneConnectBobber;	// BoneCheckPos
	[HideInInspector]
	public Vector3			m_vBoneConnectFishPos;
	public Vector3			m_vBoneConnectBobberPos;


	private bool m_bInitCompletion = false;


	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		#if UNITY_EDITOR
		if (Input.GetKeyUp (KeyCode.T)) {
			Init ();
		}
		#endif
	}

    void CheckRodsManager()
    {
    }

	IEnumerator DelayRodsManager()
	{
		yield return new WaitForSeconds(0.1f);
        CheckRodsManager();
    }

	public void Init()
	{
		Debug.Log ("Hook - Init()");

		if (null != RodManager.instance) {
			if (null != RodManager.instance.m_pRodFish) {
				if (null != RodManager.instance.m_pRodFish.m_tAddChildTarget) {
					if (null != RodManager.instance.m_pRodFish.m_pBoneConnect) {
						RodManager.instance.m_pRodFish.m_pBoneConnect.SetFishChild ();
						if (null != RodManager.instance.m_pRodFish.m_pBoneConnect.m_goBoneChild ) {
							m_bInitCompletion = true;
							transform.parent = RodManager.instance.m_pRodFish.m_tAddChildTarget;
							transform.position = RodManager.instance.m_pRodFish.m_pBoneConnect.m_goBoneChild.transform.position;
						}
						else{
							Debug.LogError("RodManager.instance.m_pRodFish.m_pBoneConnect.m_goBoneChild : null");
						}
					} 
					else {
						Debug.LogError ("RodManager.instance.m_pRodFish.m_pBoneConnect : null");
					} 
				} 
				else {
					Debug.LogError ("RodManager.instance.m_pRodFish.m_tAddChildTarget : null ");
				} 
			}
			else {
				Debug.LogError ("RodManager.instance.m_pRodFish : null ");
			} 
		} 
		else {
			Debug.LogError("RodManager.instance : null ");
		} 
	}

	IEnumerator DelayFishBoneChildTarget() {
		yield return new WaitForSeconds(0.1f);
		Init ();
	}

	void OnEnable() {
	}

	void OnDisable() {
	}
}

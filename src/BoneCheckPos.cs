using UnityEngine;

/// <summary>
/// Makes a child marker at the centre of the bone's box collider, scaled by this object's scale
/// and, for PARENT, also by m_goParent's.
/// </summary>
public class BoneCheckPos : MonoBehaviour {
	
	public enum BONESCALETYPE {
		LOCAL			= 0,
		PARENT,
	}
	public BoxCollider				m_bcBone;

	private Vector3					m_vSaveBoneEulerAngles;
	
	public BONESCALETYPE			m_eBoneScaleType;

	public GameObject				m_goParent;
	
	[HideInInspector]
	public GameObject				m_goBoneChild;
	// Use this for initialization
	void Start () {
		m_goBoneChild		= new GameObject();					// 새로운 Gameobject생성
		m_goBoneChild.name	= "BonePosition";			// 이름 설정

		m_vSaveBoneEulerAngles	= m_bcBone.transform.eulerAngles;		// bcBone의 euler값 저장
		// The bone's rotation is zeroed while the marker is placed so the centre offset is applied
		// on world axes; it is put back afterwards.
		m_bcBone.transform.eulerAngles	= Vector3.zero;					// bcBone의 euler값 초기화
		// Parenting before placement means the marker keeps its local offset once the bone turns
		// back.
		m_goBoneChild.transform.parent	= m_bcBone.transform;			// bcBone의 하위 아이템으로 연결
		switch(m_eBoneScaleType) {
		case BONESCALETYPE.LOCAL:			
			// The offset uses this transform's position and scale, not the bone's.
			m_goBoneChild.transform.position	= transform.position + new Vector3(m_bcBone.center.x * transform.localScale.x, m_bcBone.center.y * transform.localScale.y, m_bcBone.center.z * transform.localScale.z);		// BonePosition을 bcBone중앙으로 이동
			break;
		case BONESCALETYPE.PARENT:
			if(m_goParent) {				
			m_goBoneChild.transform.position	= transform.position + new Vector3(m_bcBone.center.x * (m_goParent.transform.localScale.x * transform.localScale.x), m_bcBone.center.y * (m_goParent.transform.localScale.y * transform.localScale.y), m_bcBone.center.z * (m_goParent.transform.localScale.z * transform.localScale.z));		// BonePosition을 bcBone중앙으로 이동
			}
			else { Debug.LogError(string.Format("Name : {0}, m_goParent : null", name)); }
			break;
		}
		

		m_bcBone.transform.eulerAngles		= m_vSaveBoneEulerAngles;									// bcBone의 저장해둔 euler값을 다시 설정		
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Same steps as Start; each call adds another "BonePosition" child and keeps only the newest
	/// in m_goBoneChild.
	/// </summary>
	public void SetFishChild() {
		m_goBoneChild		= new GameObject();					// 새로운 Gameobject생성
		m_goBoneChild.name	= "BonePosition";			// 이름 설정

		m_vSaveBoneEulerAngles	= m_bcBone.transform.eulerAngles;		// bcBone의 euler값 저장
		m_bcBone.transform.eulerAngles	= Vector3.zero;					// bcBone의 euler값 초기화
		m_goBoneChild.transform.parent	= m_bcBone.transform;			// bcBone의 하위 아이템으로 연결
		switch(m_eBoneScaleType) {
		case BONESCALETYPE.LOCAL:			
			m_goBoneChild.transform.position	= transform.position + new Vector3(m_bcBone.center.x * transform.localScale.x, m_bcBone.center.y * transform.localScale.y, m_bcBone.center.z * transform.localScale.z);		// BonePosition을 bcBone중앙으로 이동
			break;
		case BONESCALETYPE.PARENT:
			if(m_goParent) {				
				m_goBoneChild.transform.position	= transform.position + new Vector3(m_bcBone.center.x * (m_goParent.transform.localScale.x * transform.localScale.x), m_bcBone.center.y * (m_goParent.transform.localScale.y * transform.localScale.y), m_bcBone.center.z * (m_goParent.transform.localScale.z * transform.localScale.z));		// BonePosition을 bcBone중앙으로 이동
			}
			else { Debug.LogError(string.Format("Name : {0}, m_goParent : null", name)); }
			break;
		}


		m_bcBone.transform.eulerAngles		= m_vSaveBoneEulerAngles;									// bcBone의 저장해둔 euler값을 다시 설정		
	}
}

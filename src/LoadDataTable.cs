/*
 * Keeps one data-table holder alive across scene loads and checks at wake that the bait, fish and
 * rod assets are assigned, have a param list and that the list is not empty. Failures are only
 * logged.
 */
using UnityEngine;

public class LoadDataTable : MonoBehaviour {
	static LoadDataTable	_instance;

	public BaitData					m_BaitData;
	public FishData					m_FishData;
	public RodData					m_RodData;

	public static LoadDataTable instance { 
		get {
			return _instance; 
		}		
	}
	void Awake() {
		if(_instance) {
			DestroyImmediate(gameObject);
		}
		else {
			// DontDestroyOnLoad keeps this object, and with it the instance reference, when scenes
			// change.
			DontDestroyOnLoad(gameObject);
			_instance		= this;
		}
		// Each table is checked in the same three stages: asset missing, param list null, param
		// list empty. Every stage logs its own message.
		if(m_BaitData) {
			if(m_BaitData.param != null) {
				if(m_BaitData.param.Count == 0) {
					Debug.LogError("m_BaitData1.param.Count : 0");
				}
			}
			else { Debug.LogError("m_BaitData1.param != null");}
		}
		else { Debug.LogError("m_BaitData1 : null"); }

		if(m_FishData) {
			if(m_FishData.param != null) {
				if(m_FishData.param.Count == 0) {
					Debug.LogError("m_FishData.param.Count : 0");
				}
			}
			else { Debug.LogError("m_FishData.param != null");}
		}
		else { Debug.LogError("m_FishData : null"); }

		if(m_RodData) {
			if(m_RodData.param != null) {
				if(m_RodData.param.Count == 0) {
					Debug.LogError("m_RodData.param.Count : 0");
				}
			}
			else { Debug.LogError("m_RodData.param != null");}
		}
		else { Debug.LogError("m_RodData : null"); }
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {
		
	}
}

using UnityEngine;

/// <summary>
/// Class ItemSpriteManager
/// Created : 2017-10-11 21:22:09
/// Modified : 2017-11-04 22:43
/// ver 0.01
/// </summary>
public class ItemSpriteManager : MonoBehaviour {

	/******************** Singleton ********************/
	static private ItemSpriteManager _instance = null;
	/// <summary>
	/// Null until the first Awake has run.
	/// </summary>
	static public ItemSpriteManager instance { get { return _instance; } }

	/******************** Member Values ********************/
	public Sprite[] m_Bait = null;
	public Sprite[] m_Fish = null;
	public Sprite[] m_Rod = null;

	/******************** Member Functions ********************/
	/// <summary>
	/// Function Awake.
	/// 인스턴스 초기화 기능
	/// Created : 2017-10-11 21:23:29
	/// Modified : 2017-10-11 21:23:29
	/// </summary>
	void Awake () {
		// The first instance survives scene loads. Any later copy, such as one in a reloaded
		// scene, is destroyed along with its whole GameObject, so instance keeps pointing at the
		// first.
		if (_instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			_instance = this;
		}
	}

	/// <summary>
	/// Function Start.
	/// Created : 2017-10-11 21:23:29
	/// Modified : 2017-10-11 21:23:29
	/// </summary>
	void Start () {

	}

	/// <summary>
	/// Function Update.
	/// Created : 2017-10-11 21:23:29
	///	Modified : 2017-10-11 21:23:29
	/// </summary>
	void Update () {
			
	}
}

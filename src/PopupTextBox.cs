using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the background and text of a description box; it has no behaviour of its own.
/// </summary>
public class PopupTextBox : MonoBehaviour
{
	public Image m_BoxBG = null;
	public Text m_DescText = null;

	void Awake()
	{ }

	// Use this for initialization
	void Start()
	{ }
	
	// Update is called once per frame
	void Update()
	{ }

	void OnEnable()
	{ }

	void OnDisable()
	{ }
}

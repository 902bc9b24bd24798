/*
 * Button helper that moves m_eType one step forward on each SetButtonState call and shows the
 * matching sprite. The sprite count, not the enum, sets the cycle length, so with two sprites it
 * alternates TYPE1, TYPE2, TYPE1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TempCameraMoveType : MonoBehaviour 
{
	private static TempCameraMoveType _instance;
	public static TempCameraMoveType instance
	{
		get { return _instance; }
	}
	
	public Button m_ubButton;
	public Image m_uiButton;
	public Sprite[] m_usButton;
	
	public enum TYPE
	{
		TYPE1 = 0,
		TYPE2,
	}
	
	public TYPE m_eType = TYPE.TYPE1;
	
#region MonoBehaviour Function

	void Awake() 
	{
		if(_instance) 
		{
			Object.DestroyImmediate(gameObject);
		}
		else 
		{
			_instance = this;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

#endregion
	
	public void SetButtonState()
	{
		m_eType += 1;
		if((int)m_eType >= m_usButton.Length)
		{
			m_eType = TYPE.TYPE1;	
		}
		
		m_uiButton.sprite = m_usButton[(int)m_eType];	
	}
}

/*
 * Singleton that moves the water material's _RefrColor through five preset colours on each
 * TestWaterColor call, wrapping from TYPE5 back to TYPE1.
 */
using UnityEngine;

public class WaterInfo : MonoBehaviour 
{
	private static WaterInfo _instance;
	public static WaterInfo instance
	{
		get { return _instance; }
	}
	
	public MeshRenderer m_pMeshRenderer;
	
	public Vector4[] m_vColorType;
	
	public enum WATERCOLORTYPE1
	{
		TYPE1 = 0,
		TYPE2,
		TYPE3,
		TYPE4,
		TYPE5,
		LAST
	}
	
	public WATERCOLORTYPE1 m_eColorType = WATERCOLORTYPE1.TYPE1;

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
	
	public void TestWaterColor()
	{
		m_eColorType += 1;
		if(m_eColorType >= WATERCOLORTYPE1.LAST)
		{
			m_eColorType = WATERCOLORTYPE1.TYPE1;	
		}
		// Presets are stored as 0-255 values and divided by 255, so (255, 128, 0, 255) becomes
		// about (1, 0.5, 0, 1).
		m_pMeshRenderer.material.SetColor("_RefrColor", m_vColorType[(int)m_eColorType] / 255f);
	}
	
}

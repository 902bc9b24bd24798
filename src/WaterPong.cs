/*
 * Splash effect singleton that starts hidden. Callers turn it on with SetWaterPongActive, place it
 * with SetPostion and hide it with HideDelayWaterPong.
 */
using UnityEngine;
using System.Collections;

public class WaterPong : MonoBehaviour 
{
	private static WaterPong _instance;
	public static WaterPong instance
	{
		get { return _instance; }
	}
	
	public EllipsoidParticleEmitter m_pEllipsoidParticleEmitter;
	public ParticleAnimator m_pParticleAnimator;
	public ParticleRenderer m_pParticleRenderer;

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
		SetWaterPongActive(false);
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
	public void SetWaterPongActive(bool bFlag)
	{
		Debug.Log(string.Format("WaterPong - Active : {0}", bFlag));
		gameObject.SetActive(bFlag);
	}
	
	public void SetPostion(Vector3 vPos)
	{
		// Only x and z follow vPos, and the splash keeps its own height.
		transform.position = new Vector3(vPos.x, transform.position.y, vPos.z);
	}

	public void 	HideDelayWaterPong()
	{
		StartCoroutine("DelayWaterPong");
	}

	/// <summary>
	/// After 0.3 s the splash hides and a small bobber wave starts at the splash's position, which
	/// hiding leaves unchanged.
	/// </summary>
	IEnumerator DelayWaterPong()
	{
		yield return new WaitForSeconds(0.3f);
		SetWaterPongActive(false);
		if(BobberWave.instance)
		{
			BobberWave.instance.SetBobberWaveState(BobberWave.BOBBERWAVESTATE.SMALL, transform.position);
		}
		else
		{
			Debug.LogError("BobberWave.instance : null");
		}
	}
}

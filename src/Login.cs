using UnityEngine;
using UnityEngine.UI;

public class Login : MonoBehaviour {

	public Image				m_uiBG;

	public Image				m_uiUp;
	public Image				m_uiCell;
	
	public Image				m_uiLoginBtn;



	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The login button leads to zone selection.
	/// </summary>
	public void ClickLoginButton()
	{
		if (SceneManager.instance)
		{
			SceneManager.instance.SetPageStep(SceneManager.PAGESTEP.SELECTZONE);
		}
		else
			Debug.LogError("SceneManager.instance : null");
	}
}

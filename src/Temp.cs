using UnityEngine;

/// <summary>
/// Has no fields and empty Start and Update, so attaching it changes no behaviour.
/// </summary>
public class Temp : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

using UnityEngine;

/// <summary>
/// Turns on the device gyroscope at start; no reading of it is done here.
/// </summary>
public class GyroTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Input.gyro.enabled			= true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {
		
	}
}

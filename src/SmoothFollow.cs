/*
 * Third-person orbit camera that, in each LateUpdate, places itself distance units from target
 * along a rotation built from the pitch angle and a yaw equal to the target's yaw plus rotationY.
 * It then looks at a point above the target. Rotate, SetRotationY, SetAngle and ChangeDistance
 * change only the wanted values, and LateUpdate eases or steps toward them. Rallback eases the yaw
 * offset and pitch back to their wanted values and clears itself once both have settled.
 */
using System;
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	
	public GUIText textDebug;
	
	public Transform target;
	
	public bool m_bSetStartTarget = false;
	public Vector3 m_vTargetPosition = Vector3.zero;
	
	private float distance = 3.0f;
	public float height = 2.0f;
	public float targetHeight = 1.0f;
	private float angle = 45.0f;
	
	public float rotationX;
	public float rotationY;
	private float minDistance;
	private float maxDistance = 68.0f;
	private float WantedAngle = 45.0f;
	private float WantedRotationY;
	public float wantedDistance;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float distanceSpeed = 60.0f;
	private bool smoothMode = false;
	
	private float dragSpeedX = 10.0f;
	private float dragSpeedY = 10.0f;
	private bool enablePanning = false;
	private Vector2 _oldPosition;
	public Vector2 oldPosition
	{
		get { return _oldPosition; }
		set { _oldPosition = value; }
	}
	
	public float m_fSpeedX = 0f;
	public float m_fSpeedY = 0f;
	
	bool rallback = false;
	
	// Camera Min,Max Test 위치.
	private float m_fMoveMinX = 200.0f;
	private float m_fMoveMaxX = 250.0f;
	private float m_fMoveMinZ = 265.0f;
	private float m_fMoveMaxZ = 310.0f;
	
	private float m_fMinAngle = 30.0f;
	private float m_fMaxAngle = 80.0f;
	
	private float m_fCameraMoveSpeed = 0.04f;
	
	public void Rallback()
	{
		rallback = true;
	}
	
	public float GetMaxDistance()
	{
		return maxDistance;
	}
	
	public float GetMinDistance()
	{
		return minDistance;
	}
	
	public void ChangeDistance(float dist)
	{
		wantedDistance = dist;

	}
	
	public void StartPan(Vector2 position)
	{
		oldPosition = position;
	}
	
	public void DragStart(Vector2 position)
	{
		oldPosition = position;
		enablePanning = true;
	}
	
	public void Drag(Vector2 position)
	{
		if (!enablePanning)
			return;
			
		Vector2 offset = position - oldPosition;
		oldPosition = position;
		
		float x = offset.x;
		float y = offset.y;	
	}
	
	public void DragEnd()
	{
		enablePanning = false;
	}
	
	/// <summary>
	/// Sets the yaw offset outright and nudges pitch by y. LateUpdate then eases angle back toward
	/// WantedAngle, so the pitch nudge fades over the following frames.
	/// </summary>
	public void Rotate(float x, float y)
	{
		rotationY = y;
		angle += y;
	}
	
	public void SetRotationY(float fVal)
	{
		rotationY -= fVal;
	}
	
	/// <summary>
	/// The pitch target is kept within 30 to 80 degrees. For example, WantedAngle 45 with fVal -50
	/// gives 95, which is clamped to 80.
	/// </summary>
	public void SetAngle(float fVal)
	{
		WantedAngle -= fVal;
		WantedAngle = Mathf.Clamp(WantedAngle, m_fMinAngle, m_fMaxAngle);
	}
	
	void Start()
	{
		if(m_bSetStartTarget)
		{
			target.position = m_vTargetPosition;	
		}
		
		// Starting at the wanted distance keeps the camera from zooming from the default 3 on the
		// first frame.
		distance = wantedDistance;
	}
	
	public void SetSmoothMode(bool on)
	{
		smoothMode = on;
	}
	
	public void EnablePanning(bool enable)
	{
		enablePanning = enable;
	}
	
	
	private void DebugPrint(string text)
	{
		if(textDebug)
		{
			textDebug.text = text;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// While m_bSetStartTarget is on, the target's position is reset to m_vTargetPosition every
		// frame.
		if(m_bSetStartTarget)
		{
			target.position = m_vTargetPosition;	
		}
	}
	
	void LateUpdate()
	{
		if (!target)
			return;

		float wantedRotationAngle = target.eulerAngles.y + rotationY;
   		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		if(smoothMode)
		{
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		}
		else
		{
			
			// Moves distance toward wantedDistance at distanceSpeed units per second and snaps
			// once it overshoots. With deltaTime 0.02 a step is 1.2, so going from 9.5 toward 10
			// reaches 10.7, the sign flips, and distance becomes 10.
			if(wantedDistance != distance)
			{
				float delta = Mathf.Sign(wantedDistance - distance);
				distance += Time.deltaTime * distanceSpeed * delta;
				if(delta != Mathf.Sign(wantedDistance - distance))
					distance = wantedDistance;	
			}
			
			currentRotationAngle = wantedRotationAngle;
		} 
		
		if(rallback)
		{
			rotationY = Mathf.LerpAngle(rotationY, WantedRotationY, rotationDamping * Time.deltaTime);
			angle = Mathf.LerpAngle(angle, WantedAngle, rotationDamping * Time.deltaTime);

			if(NGMath.Equal(angle, WantedAngle, 0.05f) && NGMath.Equal(rotationY, WantedRotationY, 0.05f))
			{
				rallback = false;
			}
		}

		else
		{
			angle = Mathf.LerpAngle(angle, WantedAngle, rotationDamping * Time.deltaTime);
			// Outside rallback, yaw is pulled toward the target's yaw plus rotationY.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		}
		
		currentHeight = wantedHeight;
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (angle, currentRotationAngle, 0);
		

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;

		// minDistance keeps its default of 0, so the camera distance stays within 0 to 68.
		distance = Mathf.Clamp(distance, minDistance, maxDistance);
		
		// Backing off along the rotated forward vector puts the camera above and behind the
		// target. For example, angle 45, yaw 0 and distance 10 give an offset of about (0, 7.07,
		// -7.07).
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Always look at the target
		Vector3 targetHeightPosition = target.transform.position;
	   	// The look-at height is target.y + height + targetHeight, which is 3 units above the
	   	// target with the defaults.
	   	targetHeightPosition.y = currentHeight + targetHeight;
	   	
		transform.LookAt (targetHeightPosition);
	}
	
	public float GetDistance()
	{
		return distance;
	}
	
    void OnGUI() 
    {
    }
}

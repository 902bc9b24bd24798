/*
 * Static helpers for tolerant float and vector comparison and for signed or 0–360 angles between
 * direction vectors.
 */
using UnityEngine;

public class NGMath {
	public const float E  = 0.05f;
	
	public static bool Equal( Vector3 a , Vector3 b , float epsilon = E ) {
		return Equal( a.x , b.x , epsilon ) &&
				Equal( a.y , b.y , epsilon ) &&
				Equal( a.z , b.z , epsilon );
	}
		
	/// <summary>
	/// Strict open interval, true only when a lies strictly within epsilon of b. With the default
	/// 0.05, Equal(1.0f, 1.02f) is true and Equal(1.0f, 1.1f) is false.
	/// </summary>
	public static bool Equal( float a, float b, float epsilon = E ) {
		return b-epsilon < a &&
				a < b+epsilon;
	}

	/// <summary>
	/// Vector3.Angle gives an unsigned 0–180 value. AngleDir around the z axis supplies the sign,
	/// and it yields 0 when the cross product has no z part.
	/// </summary>
	public static float Angle180( Vector3 from, Vector3 to ) {
		float ang = Vector3.Angle( from, to );
		ang *= AngleDir( from, to, new Vector3(0,0,1) );
		return ang;
	}

	public static float Angle180( float angle )	  {
		Debug.Log( "Angle180 angle = " + angle );
		float newAngle = angle;
		// Steps by 360 toward zero while the magnitude is at least 180. For example, 270 becomes
		// -90.
		for ( ; 180.0f <= Mathf.Abs(newAngle) ; newAngle -= 360.0f*Mathf.Sign( newAngle ) ) {}
		Debug.Log( "Angle180 newAngle = " + newAngle );
		return newAngle;
	}
	
	public static float ContAngle180(Vector3 fwd, Vector3 targetDir) {
		float angle = Vector3.Angle(fwd, targetDir);
		angle *= AngleDir(fwd, targetDir, Vector3.up);
		return angle;
	}

	/// <summary>
	/// Turns the unsigned angle into a 0–360 value around Vector3.up. A 90-degree angle on the
	/// negative side becomes 270.
	/// </summary>
	public static float ContAngle( Vector3 fwd, Vector3 targetDir ) {
		float angle = Vector3.Angle(fwd, targetDir);
		if ( AngleDir(fwd, targetDir, Vector3.up) == -1 ) {
			angle = 360.0f - angle;
			// A tiny negative-side angle gives almost 360, and this wraps it back near 0.
			if ( 359.9999f < angle )
				angle -= 360.0f;
			return angle;
		}
		return angle;
	}
	
	public static int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
		var cross = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(cross, up);
        if (dir > 0.0) { return 1; }
        else if (dir < 0.0) { return -1; }
        else { return 0; }
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}

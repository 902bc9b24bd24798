/*
 * Checks NGMath: Angle180 gives a signed angle (190 wraps to -170), ContAngle a 0 to 360 angle,
 * and Equal a match within a small tolerance (1.01 passes, 1.1 fails).
 */
using UnityEngine;
using Xunit;

public class NGMathTests
{
	[Fact]
	public void AnglesAreSignedByTheirSide()
	{
		Assert.Equal(90f, NGMath.Angle180(Vector3.right, Vector3.up), 3);
		Assert.Equal(-90f, NGMath.Angle180(Vector3.up, Vector3.right), 3);
		Assert.Equal(-170f, NGMath.Angle180(190f), 3);
		Assert.Equal(270f, NGMath.ContAngle(Vector3.forward, Vector3.left), 3);
		Assert.Equal(-90f, NGMath.ContAngle180(Vector3.forward, Vector3.left), 3);
		Assert.True(NGMath.Equal(new Vector3(1f, 2f, 3f), new Vector3(1.01f, 2f, 3f)));
		Assert.False(NGMath.Equal(1f, 1.1f));
	}
}

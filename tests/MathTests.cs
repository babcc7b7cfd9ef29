/*
 * Checks the script API's Vector3, Vector4, Quaternion, Mathf and OffalRandom against hand-worked
 * values. The edge cases include zero vectors and quaternions, interpolation past 1, angles across
 * 360 and random ranges with equal ends.
 */
using OffalScriptAPI;
using Xunit;

public class MathTests
{
    [Fact]
    public void Vector3GoesThroughTheEngineMath()
    {
        Vector3 v = new Vector3(3f, 4f, 12f);
        // 9 + 16 + 144 = 169, so the magnitude is 13. Normalizing the zero vector must give the
        // zero vector back.
        Assert.Equal(13f, v.Magnitude, 5);
        Assert.Equal(1f, v.Normalized.Magnitude, 5);
        Assert.Equal(new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f).Normalized);
        Assert.Equal(5f, Vector3.Distance(new Vector3(1f, 1f, 1f), new Vector3(4f, 5f, 1f)), 5);
        // Angle ignores length, so (0,0,2) is still 90 degrees from +x. An angle against a zero
        // vector is exactly 0, checked with no tolerance.
        Assert.Equal(90f, Vector3.Angle(new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, 2f)), 3);
        Assert.Equal(180f, Vector3.Angle(new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0f)), 3);
        Assert.Equal(0f, Vector3.Angle(new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f)));
        Vector3 up = new Vector3(0f, 1f, 0f);
        // About +y, turning +x toward -z counts as +90 and toward +z as -90, which fixes the sign
        // convention.
        Assert.Equal(90f, Vector3.SignedAngle(new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, -1f), up), 3);
        Assert.Equal(-90f, Vector3.SignedAngle(new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, 1f), up), 3);
        // Projecting onto the plane with normal (0,0,5) drops the z part whatever the normal's
        // length. The cross product is (2·6−3·5, 3·4−1·6, 1·5−2·4) = (−3, 6, −3).
        Assert.True(new Vector3(1f, 2f, 0f) == Vector3.ProjectOnPlane(new Vector3(1f, 2f, 3f), new Vector3(0f, 0f, 5f)));
        Assert.True(new Vector3(-3f, 6f, -3f) == Vector3.Cross(new Vector3(1f, 2f, 3f), new Vector3(4f, 5f, 6f)));
        v.y = 7f;
        Assert.Equal(new Vector3(3f, 7f, 12f) - new Vector3(1f, 1f, 1f), new Vector3(2f, 6f, 11f));
    }

    [Fact]
    public unsafe void Vector4AndQuaternionArithmetic()
    {
        Vector4 a = new Vector4(1f, 2f, 3f, 4f);
        Assert.True(a + a == a * 2f);
        Assert.True(a - a == new Vector4(0f, 0f, 0f, 0f));
        Assert.True(-a / 2f == new Vector4(-0.5f, -1f, -1.5f, -2f));
        Assert.True(a != new Vector4(1f, 2f, 3f, 5f));

        // (0,3,0,4) has length 5, so normalizing gives y 0.6 and w 0.8. The zero quaternion
        // normalizes to w = 1.
        Quaternion q = new Quaternion(0f, 3f, 0f, 4f).Normalized();
        Assert.Equal(0.6f, q.y, 5);
        Assert.Equal(0.8f, q.w, 5);
        Assert.Equal(1f, new Quaternion(0f, 0f, 0f, 0f).Normalized().w);
        // A half turn about z gives z = sin(π/2) = 1 with w near 0, so adding it to itself has
        // magnitude 2.
        Quaternion turn = Quaternion.CreateFromAxisAngle(new Vector3(0f, 0f, 1f), MathF.PI);
        Assert.Equal(1f, turn.z, 5);
        Assert.Equal(2f, (turn + turn).Magnitude, 5);

        // A copy of a quaternion over native storage holds the native values.
        Mathematics.VectorUnion1 storage = new Mathematics.VectorUnion1();
        Quaternion native = new Quaternion();
        native.SetNativeQuat(&storage);
        native.y = 0.6f;
        Assert.Equal(0.6f, new Quaternion((ValueType)native).y);
    }

    [Fact]
    public void MathfAndRandom()
    {
        Assert.Equal(1f, Mathf.Clamp(5f, -1f, 1f));
        Assert.Equal(-1, Mathf.Clamp(-5, -1, 1));
        // Lerp with t = 2 stops at 10, so t is clamped to [0, 1], and t = 0.25 gives 2.5.
        Assert.Equal(10f, Mathf.Lerp(0f, 10f, 2f));
        Assert.Equal(2.5f, Mathf.Lerp(0f, 10f, 0.25f));
        // DeltaAngle takes the short way round: 350 to 10 is +20 across 360, and 10 to -10 is -20.
        Assert.Equal(20f, Mathf.DeltaAngle(350f, 10f));
        Assert.Equal(-20f, Mathf.DeltaAngle(10f, -10f));
        for (int i = 0; i < 100; i++)
        {
            // The float range is checked inclusive at both ends. The int range 0 to 3 only reaches
            // 2, so its upper bound is excluded, while equal bounds return that bound.
            float f = OffalRandom.Range(2f, 3f);
            Assert.InRange(f, 2f, 3f);
            Assert.InRange(OffalRandom.Range(0, 3), 0, 2);
        }
        Assert.Equal(3, OffalRandom.Range(3, 3));
    }
}

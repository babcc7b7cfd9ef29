/*
 * A plain two-float value type with a length and component-wise add, subtract and scale;
 * assignment copies it.
 */
namespace OffalScriptAPI
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float Magnitude
        {
            get
            {
                // (3, 4) gives Sqrt(9 + 16) = 5.
                return Mathf.Sqrt(x * x + y * y);
            }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        /// <summary>
        /// Only vector times scalar is defined, so 2f * v does not compile.
        /// </summary>
        public static Vector2 operator *(Vector2 v, float scalar)
        {
            return new Vector2(v.x * scalar, v.y * scalar);
        }
    }
}

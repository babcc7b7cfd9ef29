using System;

namespace OffalScriptAPI
{
    /// <summary>
    /// Contains common mathematical functions and constants.
    /// </summary>
    public class Mathf
    {
        /// <summary>
        /// Represents positive infinity.
        /// </summary>
        public static float Infinity
        {
            get { return float.PositiveInfinity; }
        }

        /// <summary>
        /// Returns the cosine of angle f.
        /// </summary>
        /// <param name="value">An angle, measured in radians.</param>
        /// <returns>The return value range is [−1, 1].</returns>
        public static float Cos(float value)
        {
            return (float)System.Math.Cos((double)value);
        }

        /// <summary>
        /// Returns the arc-tangent of two values (x,y). It is similar to the arc-tangent of y / x, but the signs of both arguments are used to determine the quadrant of the result. 
        /// </summary>
        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }

        /// <summary>
        /// Converts degrees to radians
        /// </summary>
        public static float Deg2Rad
        {
            // Multiply degrees by this to get radians, for example 180 * Deg2Rad gives about
            // 3.14159.
            get { return (float)System.Math.PI / 180.0f; }
        }

        /// <summary>
        /// Returns the absolute value of f.
        /// </summary>

        public static int Abs(int value)
        {
            // Abs of int.MinValue throws, since its positive value does not fit in an int.
            return System.Math.Abs(value);
        }

        /// <summary>
        /// Returns the absolute value of f.
        /// </summary>
        public static float Abs(float value)
        {
            return (float)System.Math.Abs((double)value);
        }

        /// <summary>
        /// Clamps in a min and max values
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            // Assumes min <= max; if not, a value below min returns min.
            if (value < min)
            {
                return min;
            }
            else if (value > max)
            {
                return max;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Clamps in a min and max values
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            // NaN fails both comparisons, so it is returned unchanged.
            if (value < min)
            {
                return min;
            }
            else if (value > max)
            {
                return max;
            }
            else
            {
                return value;
            }
        }

           

        /// <summary>
        /// Returns the shortest difference between current and target heading angles
        /// </summary>
        public static float DeltaAngle(float current, float target)
        {
            // Normalize angles to 0-360 range
            current = (float)(current % 360.0f);
            if (current < 0.0f)
            {
                current += 360.0f;
            }
            
            target = (float)(target % 360.0f);
            if (target < 0.0f)
            {
                target += 360.0f;
            }
            
            // Calculate shortest difference
            float difference = target - current;
            
            // Wrap to -180 to 180 range
            if (difference > 180.0f)
            {
                difference -= 360.0f;
            }
            else if (difference < -180.0f)
            {
                difference += 360.0f;
            }
            
            return difference;
        }

        /// <summary>
        /// Returns the sine of angle f.
        /// 
        /// </summary>
        public static float Sin(float value)
        {
            return (float)System.Math.Sin((double)value);
        }

        /// <summary>
        /// Linearly interpolates between a and b by t. 
        /// The parameter t is clamped to the range [0, 1].
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            // t is clamped, so Lerp(0, 10, 2) returns 10, not 20.
            float newT = (t < 0.0f) ? 0.0f : (t > 1.0f) ? 1.0f : t;

            // The arithmetic is done in double and then narrowed to float.
            return (float)(((double)b - (double)a) * newT + (double)a);
        }

        /// <summary>
        /// Returns the square root of c.
        /// </summary>
        public static int Sqrt(int value)
        {
            // The result is truncated, so Sqrt(10) returns 3; a negative value gives NaN cast to
            // int.
            return (int)Math.Sqrt(value);
        }

        /// <summary>
        /// Returns the square root of c.
        /// </summary>
        public static float Sqrt(float value)
        {
            return (float)Math.Sqrt(value);
        }

        /// <summary>
        /// Returns value raised to power power.
        /// </summary>
        public static float Pow(float value, float power)
        {
            return (float)Math.Pow(value, power);
        }
    }
}

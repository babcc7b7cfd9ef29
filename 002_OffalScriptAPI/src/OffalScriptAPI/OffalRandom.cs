using System;

namespace OffalScriptAPI
{
    /// <summary>
    /// Provides random number generation functionality.
    /// </summary>
    public class OffalRandom
    {
        /// <summary>
        /// Created lazily on first use and shared by all callers; System.Random is not thread-safe.
        /// </summary>
        static System.Random m_Random;
        /// <summary>
        /// Generates a random float value within a specified range.
        /// </summary>
        /// <param name="min">The minimum value of the range (inclusive).</param>
        /// <param name="max">The maximum value of the range (exclusive).</param>
        /// <returns>A random float value within the specified range.</returns>
        public static float Range(float min, float max)
        {
            if(m_Random == null)
            {
                m_Random = new System.Random();
            }
            // The float version returns min when min equals max, and a value between max and min
            // when max is below min.
            return (float)(m_Random.NextDouble() * ((double)max - (double)min) + (double)min);
        }

        /// <summary>
        /// Generates a random integer value within a specified range.
        /// </summary>
        /// <param name="min">The minimum value of the range (inclusive).</param>
        /// <param name="max">The maximum value of the range (exclusive).</param>
        /// <returns>A random integer value within the specified range.</returns>
        public static int Range(int min, int max)
        {
            if(m_Random == null)
            {
                m_Random = new System.Random();
            }

            // Next throws ArgumentOutOfRangeException when min is greater than max; Range(3, 3)
            // returns 3.
            return m_Random.Next(min, max);
        }
    }
}

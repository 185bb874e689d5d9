using System;

namespace Framework
{
    /// <summary>
    /// Random numbers and small motion sums shared by the game's scripts.
    /// </summary>
    public static class Utility
    {
        #region Fields

        private static readonly Random m_random = new Random();

        #endregion

        #region Methods

        /// <summary>
        /// A whole number from _min up to, but not including, _max (as System.Random.Next).
        /// </summary>
        public static int GetRandomInt32(int _min, int _max)
        {
            return m_random.Next(_min, _max);
        }

        /// <summary>
        /// A number from _min up to _max.
        /// </summary>
        public static float GetRandomSingle(float _min, float _max)
        {
            float ratio = (float)m_random.NextDouble();
            return _min + (_max - _min) * ratio;
        }

        public static bool GetRandomBoolean()
        {
            return m_random.Next(2) == 0;
        }

        /// <summary>
        /// The time it takes to cover _distance at _velocity.
        /// </summary>
        public static float GetDuration(float _distance, float _velocity)
        {
            return _distance / _velocity;
        }

        #endregion
    }
}

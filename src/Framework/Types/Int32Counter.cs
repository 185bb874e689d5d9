using System;

using UnityEngine;

namespace Framework.Types
{
    /// <summary>
    /// A whole-number counter between MinValue and MaxValue. The setters do not clamp: Clamp()
    /// brings the current value back inside the bounds.
    /// </summary>
    [Serializable]
    public sealed class Int32Counter
    {
        #region Fields

        [SerializeField]
        private int m_minValue;

        [SerializeField]
        private int m_maxValue;

        [SerializeField]
        private int m_currentValue;

        #endregion

        #region Properties

        public int MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        public int MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }

        public int CurrentValue
        {
            get { return m_currentValue; }
            set { m_currentValue = value; }
        }

        /// <summary>
        /// True once the current value has reached MaxValue.
        /// </summary>
        public bool IsFull
        {
            get { return m_currentValue >= m_maxValue; }
        }

        #endregion

        #region Methods

        public void Clamp()
        {
            if (m_currentValue < m_minValue)
            {
                m_currentValue = m_minValue;
            }

            if (m_currentValue > m_maxValue)
            {
                m_currentValue = m_maxValue;
            }
        }

        /// <summary>
        /// Sets the current value back to MinValue.
        /// </summary>
        public void Reset()
        {
            m_currentValue = m_minValue;
        }

        #endregion
    }
}

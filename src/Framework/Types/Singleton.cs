/*
 * Makes one T with its parameterless constructor the first time Instance is read, and returns that
 * same object on every later read.
 */
namespace Framework.Types
{
    /// <summary>
    /// One shared instance of T, made on first use.
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        #region Fields

        private static T m_instance;

        /// <summary>
        /// Creation is tracked with a flag instead of a null check, so this works for any T, value
        /// types included.
        /// </summary>
        private static bool m_isCreated;

        #endregion

        #region Properties

        public static T Instance
        {
            get
            {
                if (!m_isCreated)
                {
                    m_instance = new T();
                    m_isCreated = true;
                }

                return m_instance;
            }
        }

        #endregion
    }
}

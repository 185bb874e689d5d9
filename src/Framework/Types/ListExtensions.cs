using System.Collections.Generic;

namespace Framework.Types
{
    /// <summary>
    /// Extensions for lists.
    /// </summary>
    public static class ListExtensions
    {
        #region Methods

        /// <summary>
        /// An element picked at random, or the default value (null) for an empty list.
        /// </summary>
        public static T GetRandomElement<T>(this IList<T> _list)
        {
            int n = _list.Count;
            if (n == 0)
            {
                return default(T);
            }

            int index = Utility.GetRandomInt32(0, n);
            return _list[index];
        }

        #endregion
    }
}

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
        /// An element picked at random.
        /// </summary>
        public static T GetRandomElement<T>(this IList<T> _list)
        {
            int index = Utility.GetRandomInt32(0, _list.Count);
            return _list[index];
        }

        #endregion
    }
}

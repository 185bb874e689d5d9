/*
 * Pools List<T> instances: Create reuses a list from a per-type stack or allocates a new one, and
 * disposing a list clears it and pushes it back, so it is meant for a using block.
 */
using System.Collections.Generic;

namespace Framework.Types
{
    public sealed class AutoList<T> : List<T>, System.IDisposable
    {
        #region Factory
        private static class Factory
        {
            /// <summary>
            /// Static fields of a generic class exist once per closed type, so AutoList&lt;int&gt;
            /// and AutoList&lt;string&gt; keep separate pools.
            /// </summary>
            private static Stack<AutoList<T>> m_instanceStack = new Stack<AutoList<T>>();
            public static AutoList<T> Create()
            {
                return m_instanceStack.Count > 0 ? m_instanceStack.Pop() : new AutoList<T>();
            }
            public static void Destroy(AutoList<T> _instance)
            {
                m_instanceStack.Push(_instance);
            }
        }
        #endregion Factory

        private AutoList()
        {
        }

        /// <summary>
        /// Dispose is implemented explicitly, so it runs only through using or a cast to
        /// IDisposable. The list must not be touched afterwards, because a later Create may hand it
        /// out again.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            base.Clear();
            Factory.Destroy(this);
        }

        public static AutoList<T> Create()
        {
            return Factory.Create();
        }
    }
}

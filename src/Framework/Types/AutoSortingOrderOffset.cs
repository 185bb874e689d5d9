using System.Collections.Generic;

using UnityEngine;

namespace Framework.Types
{
    /// <summary>
    /// Scope guard: Create raises the sortingOrder of each SpriteRenderer under a component by an
    /// offset and Dispose lowers it back, so a using block draws the object above others for a
    /// while. Pooled like AutoLocker.
    /// </summary>
    public sealed class AutoSortingOrderOffset : System.IDisposable
    {
        #region AutoSortingOrderOffsetFactory
        private static class AutoSortingOrderOffsetFactory
        {
            /// <summary>
            /// The pool is static and has no lock, so create and dispose must happen on one thread.
            /// </summary>
            private static Stack<AutoSortingOrderOffset> m_instanceStack = new Stack<AutoSortingOrderOffset>();
            public static AutoSortingOrderOffset Create()
            {
                return m_instanceStack.Count > 0 ? m_instanceStack.Pop() : new AutoSortingOrderOffset();
            }
            public static void Destroy(AutoSortingOrderOffset _instance)
            {
                m_instanceStack.Push(_instance);
            }
        }
        #endregion AutoSortingOrderOffsetFactory

        #region Fields

        private readonly List<SpriteRenderer> m_spriteRendererList = new List<SpriteRenderer>();

        private int m_offset;

        #endregion

        private AutoSortingOrderOffset()
        {
        }

        #region Methods

        /// <summary>
        /// The list is emptied so the pooled instance does not keep the renderers reachable.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            List<SpriteRenderer> spriteRendererList = m_spriteRendererList;
            int n = spriteRendererList.Count;
            for (int i = 0; i < n; i++)
            {
                SpriteRenderer spriteRenderer = spriteRendererList[i];
                spriteRenderer.sortingOrder -= m_offset;
            }

            spriteRendererList.Clear();
            m_offset = 0;
            AutoSortingOrderOffsetFactory.Destroy(this);
        }

        /// <summary>
        /// Includes the renderers of inactive children, so each one is lowered back as it was
        /// raised.
        /// </summary>
        public static AutoSortingOrderOffset Create(Component _component, int _offset)
        {
            AutoSortingOrderOffset autoSortingOrderOffset = AutoSortingOrderOffsetFactory.Create();
            autoSortingOrderOffset.m_offset = _offset;

            SpriteRenderer[] spriteRendererArray = _component.GetComponentsInChildren<SpriteRenderer>(true);
            List<SpriteRenderer> spriteRendererList = autoSortingOrderOffset.m_spriteRendererList;
            int n = spriteRendererArray.Length;
            for (int i = 0; i < n; i++)
            {
                SpriteRenderer spriteRenderer = spriteRendererArray[i];
                spriteRenderer.sortingOrder += _offset;
                spriteRendererList.Add(spriteRenderer);
            }

            return autoSortingOrderOffset;
        }

        #endregion
    }
}

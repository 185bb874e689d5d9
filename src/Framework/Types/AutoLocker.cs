/*
 * Ties an ILockable's Lock and Unlock calls to a using block. Create locks the object and returns
 * a pooled AutoLocker, and disposing it unlocks that same object and returns the AutoLocker to a
 * shared stack for reuse.
 */
using System.Collections.Generic;

namespace Framework.Types
{
    public sealed class AutoLocker : System.IDisposable
    {
        #region AutoLockerFactory
        private static class AutoLockerFactory
        {
            private static Stack<AutoLocker> m_autoLockerStack = new Stack<AutoLocker>();
            public static AutoLocker Create()
            {
                return m_autoLockerStack.Count > 0 ? m_autoLockerStack.Pop() : new AutoLocker();
            }
            public static void Destroy(AutoLocker _autoLocker)
            {
                m_autoLockerStack.Push(_autoLocker);
            }
        }
        #endregion AutoLockerFactory

        private ILockable m_lockable    = null;
        private AutoLocker()
        {
        }

        void System.IDisposable.Dispose()
        {
            m_lockable.Unlock();
            // Clearing the reference before pooling keeps a reused AutoLocker from pointing at an
            // object it no longer locks.
            m_lockable      = null;
            AutoLockerFactory.Destroy(this);
        }

        /// <summary>
        /// The lockable is stored before Lock is called so that Dispose can find it later; a null
        /// lockable throws at the Lock call.
        /// </summary>
        public static AutoLocker Create(ILockable _lockable)
        {
            AutoLocker autoLocker   = AutoLockerFactory.Create();
            autoLocker.m_lockable   = _lockable;

            _lockable.Lock();
            return autoLocker;
        }
    }
}

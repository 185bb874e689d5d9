namespace Framework.Types
{
    /// <summary>
    /// Something that can be locked while busy. Implementers count nested locks: it stays locked
    /// until each Lock has had its Unlock.
    /// </summary>
    public interface ILockable
    {
        bool IsLocked { get; }

        void Lock();

        void Unlock();
    }
}

// Stand-in for Unity's AnimatorStateInfo: which state an Animator layer is in.
namespace UnityEngine
{
    /// <summary>The state of one Animator layer, known by its name hash.</summary>
    public struct AnimatorStateInfo
    {
        private readonly int m_hash;

        public AnimatorStateInfo(int _stateNameHash)
        {
            m_hash = _stateNameHash;
        }

        public int shortNameHash { get { return m_hash; } }
    }
}

// Stand-in for Unity's Animator: no animation runs; Play records the state and layer asked for, so the current state
// can be read back with GetCurrentAnimatorStateInfo. StringToHash is a deterministic CRC-32 of the name.
namespace UnityEngine
{
    /// <summary>Records the state it was last told to play, and on which layer.</summary>
    public class Animator : Behaviour
    {
        // Plain values, so that a clone made by Instantiate does not share them with its prefab.
        private int m_stateHash;
        private int m_layer;

        /// <summary>Plays the state with that name hash on a layer (-1, Unity's "any layer", is layer 0 here).</summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            m_stateHash = stateNameHash;
            m_layer = layer < 0 ? 0 : layer;
        }

        /// <summary>The state last played, on the layer it was played on; hash 0 for another layer or before any Play.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(layerIndex == m_layer ? m_stateHash : 0);
        }

        /// <summary>CRC-32 (IEEE) of the UTF-8 bytes of the name, as an int.</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(name ?? string.Empty);
            for (int i = 0; i < bytes.Length; i++)
            {
                crc ^= bytes[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1u) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return unchecked((int)~crc);
        }
    }
}

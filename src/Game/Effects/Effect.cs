/*
 * Base for timed effects. Delay (default 0) and Duration (default 1) are serialized and read by
 * each subclass's Play, which the subclasses use as seconds.
 */
using UnityEngine;

namespace Game.Effects
{
    public abstract class Effect : Entity
    {
        private const float DELAY_DEFAULT = 0.0f;
        private const float DURATION_DEFAULT = 1.0f;

        [SerializeField]
        private float m_delay = DELAY_DEFAULT;

        [SerializeField]
        private float m_duration = DURATION_DEFAULT;

        public float Delay { get{ return m_delay; } set { m_delay = value; } }

        public float Duration { get{ return m_duration; } set { m_duration = value; } }

        public abstract void Play();
    }
}

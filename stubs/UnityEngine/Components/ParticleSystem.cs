// Stand-in for Unity's ParticleSystem: nothing is drawn, but particles are counted. While playing it emits
// EmissionRate particles a second (the first at Play); each lives Lifetime seconds of game time (Time.time), so after
// Stop the count falls to 0 within Lifetime.
namespace UnityEngine
{
    /// <summary>Counts live particles from the times it was played and stopped.</summary>
    public class ParticleSystem : Component
    {
        public const float Lifetime = 0.5f;
        public const float EmissionRate = 20f;

        // The current (or last) emission window and the one before it, as plain values so that a clone made by
        // Instantiate shares nothing with its prefab. An older window's particles are long dead in practice.
        private bool m_isPlaying;
        private float m_playTime;
        private float m_stopTime;
        private bool m_hasEmitted;
        private float m_previousPlayTime;
        private float m_previousStopTime;
        private bool m_hasPreviousEmitted;
        private Color m_startColor = Color.white;

        public bool isPlaying { get { return m_isPlaying; } }

        public Color startColor { get { return m_startColor; } set { m_startColor = value; } }

        public int particleCount
        {
            get
            {
                float now = Time.time;
                int count = 0;
                if (m_hasEmitted)
                {
                    count += CountAlive(m_playTime, m_isPlaying ? float.PositiveInfinity : m_stopTime, now);
                }
                if (m_hasPreviousEmitted)
                {
                    count += CountAlive(m_previousPlayTime, m_previousStopTime, now);
                }
                return count;
            }
        }

        /// <summary>Starts emitting; does nothing while already playing.</summary>
        public void Play()
        {
            if (m_isPlaying)
            {
                return;
            }
            if (m_hasEmitted)
            {
                m_previousPlayTime = m_playTime;
                m_previousStopTime = m_stopTime;
                m_hasPreviousEmitted = true;
            }
            m_playTime = Time.time;
            m_hasEmitted = true;
            m_isPlaying = true;
        }

        /// <summary>Stops emitting; the live particles die out over their lifetime.</summary>
        public void Stop()
        {
            if (!m_isPlaying)
            {
                return;
            }
            m_stopTime = Time.time;
            m_isPlaying = false;
        }

        // Particles are emitted at _play + k / EmissionRate while that is before _stop (up to now while playing);
        // one emitted at e is alive while now - e < Lifetime.
        private static int CountAlive(float _play, float _stop, float _now)
        {
            double first = System.Math.Floor((_now - Lifetime - _play) * (double)EmissionRate) + 1.0;
            if (first < 0.0)
            {
                first = 0.0;
            }
            double last = _now < _stop ? System.Math.Floor((_now - _play) * (double)EmissionRate) : System.Math.Ceiling((_stop - _play) * (double)EmissionRate) - 1.0;
            return last >= first ? (int)(last - first + 1.0) : 0;
        }
    }
}

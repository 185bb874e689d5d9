// Stand-in for DOTween's Tween, Tweener and Sequence (DG.Tweening): a tween's own delay and duration, its start value
// read when it first runs, its end value set exactly when it ends, and sequences that place tweens on a timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>Something that runs over time: a Tweener or a Sequence.</summary>
    public abstract class Tween
    {
        // Sums of float frame times do not land exactly on a delay or duration; this much short of it counts as there.
        private const double EndTolerance = 1e-6;

        internal float m_delay;
        internal float m_duration;
        internal TweenCallback m_onComplete;
        internal Sequence m_sequence;
        internal double m_elapsed;
        private bool m_isStarted;
        private bool m_isComplete;

        internal bool IsComplete { get { return m_isComplete; } }

        /// <summary>Delay and duration: the time it takes on a sequence's timeline.</summary>
        internal float FullDuration { get { return m_delay + m_duration; } }

        /// <summary>Brings the tween to _time seconds after it began, delay included; false when it must be killed.</summary>
        internal bool Goto(double _time)
        {
            if (m_isComplete || _time < m_delay - EndTolerance)
            {
                return true;
            }
            if (!IsTargetAlive())
            {
                return false;
            }
            if (!m_isStarted)
            {
                m_isStarted = true;
                Startup();
            }
            double position = Math.Max(0.0, _time - m_delay);
            bool isEnd = position >= m_duration - EndTolerance;
            if (!Render(isEnd ? m_duration : position, isEnd))
            {
                return false;
            }
            if (isEnd)
            {
                m_isComplete = true;
                DOTween.Fire(m_onComplete);
            }
            return true;
        }

        internal virtual bool IsTargetAlive()
        {
            return true;
        }

        /// <summary>Reads the start value; called once, when the tween first runs.</summary>
        internal abstract void Startup();

        /// <summary>Sets the value at _position seconds into the duration; false when it must be killed.</summary>
        internal abstract bool Render(double _position, bool _isEnd);
    }

    /// <summary>Tweens one value of one target from where it is when it starts to an end value.</summary>
    public class Tweener : Tween
    {
        private readonly UnityEngine.Object m_target;
        private readonly Action m_startup;
        private readonly Action<float> m_setter;

        /// <summary>_setter gets the eased ratio, exactly 1 at the end (where it must set the end value itself).</summary>
        internal Tweener(UnityEngine.Object _target, float _duration, Action _startup, Action<float> _setter)
        {
            m_target = _target;
            m_duration = _duration > 0f ? _duration : 0f;
            m_startup = _startup;
            m_setter = _setter;
            DOTween.Add(this);
        }

        internal override bool IsTargetAlive()
        {
            return m_target != null;
        }

        internal override void Startup()
        {
            m_startup();
        }

        internal override bool Render(double _position, bool _isEnd)
        {
            float ratio = _isEnd || m_duration <= 0f ? 1f : Evaluate((float)(_position / m_duration));
            m_setter(ratio);
            return true;
        }

        /// <summary>Ease.OutQuad, the only curve.</summary>
        private static float Evaluate(float _t)
        {
            return _t * (2f - _t);
        }
    }

    /// <summary>
    /// Plays tweens on a timeline: Append puts one after everything before it, Join alongside the last one placed.
    /// Its delay holds the whole timeline back; it plays linearly. It ends, and fires its
    /// OnComplete, once every part has ended; a part whose target was destroyed kills it quietly.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> m_parts = new List<Tween>();
        private readonly List<float> m_starts = new List<float>();
        private float m_lastStart;

        internal Sequence()
        {
        }

        internal void AddPart(Tween _tween, bool _isJoin)
        {
            if (_tween == null || _tween == this || _tween.m_sequence != null)
            {
                return;
            }
            DOTween.Remove(_tween);
            _tween.m_sequence = this;
            float start = _isJoin ? m_lastStart : m_duration;
            m_parts.Add(_tween);
            m_starts.Add(start);
            m_lastStart = start;
            m_duration = Math.Max(m_duration, start + _tween.FullDuration);
        }

        internal override void Startup()
        {
        }

        internal override bool Render(double _position, bool _isEnd)
        {
            for (int i = 0; i < m_parts.Count; i++)
            {
                Tween part = m_parts[i];
                double time = _isEnd ? part.FullDuration : _position - m_starts[i];
                if (time >= 0.0 && !part.Goto(time))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

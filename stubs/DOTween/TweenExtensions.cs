// Stand-in for DOTween's settings and shortcut extensions (DG.Tweening): SetEase, SetDelay, OnComplete, Append,
// Join, and the tweens Transform.DOPath, Transform.DOScale and SpriteRenderer.DOColor.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Settings of a tween and the parts of a sequence; set them in the frame the tween is made.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>Every tween already eases with Ease.OutQuad, the only curve, so this keeps it as it is.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        /// <summary>Delays the tween's start; a sequence's delay holds back its whole timeline.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.m_delay = delay > 0f ? delay : 0f;
            return t;
        }

        /// <summary>Called once, when the tween has ended (not when it is killed).</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_onComplete = action;
            return t;
        }

        /// <summary>Puts the tween after everything already in the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.AddPart(t, false);
            return s;
        }

        /// <summary>Puts the tween at the start of the last one appended or joined.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.AddPart(t, true);
            return s;
        }
    }

    /// <summary>The tweens of Unity components that the game makes.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>Moves the position along a Catmull-Rom path from where it is through the points, at an even speed.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.CatmullRom, PathMode pathMode = PathMode.Ignore)
        {
            Vector3[] points = (Vector3[])path.Clone();
            PathCurve curve = null;
            return new Tweener(target, duration,
                () => curve = new PathCurve(target.position, points),
                ratio => target.position = curve.Evaluate(ratio));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 startValue = Vector3.zero;
            return new Tweener(target, duration,
                () => startValue = target.localScale,
                ratio => target.localScale = ratio >= 1f ? endValue : new Vector3(Lerp(startValue.x, endValue.x, ratio), Lerp(startValue.y, endValue.y, ratio), Lerp(startValue.z, endValue.z, ratio)));
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color startValue = Color.white;
            return new Tweener(target, duration,
                () => startValue = target.color,
                ratio => target.color = ratio >= 1f ? endValue : new Color(Lerp(startValue.r, endValue.r, ratio), Lerp(startValue.g, endValue.g, ratio), Lerp(startValue.b, endValue.b, ratio), Lerp(startValue.a, endValue.a, ratio)));
        }

        internal static float Lerp(float _a, float _b, float _t)
        {
            return _a + (_b - _a) * _t;
        }
    }

    /// <summary>A Catmull-Rom path through waypoints, evaluated by the share of its length.</summary>
    internal sealed class PathCurve
    {
        private const int SamplesPerSegment = 16;

        private readonly Vector3[] m_waypoints;
        private readonly double[] m_lengths;

        internal PathCurve(Vector3 _start, Vector3[] _points)
        {
            m_waypoints = new Vector3[_points.Length + 1];
            m_waypoints[0] = _start;
            Array.Copy(_points, 0, m_waypoints, 1, _points.Length);
            int segments = m_waypoints.Length - 1;
            m_lengths = new double[segments * SamplesPerSegment + 1];
            Vector3 previous = _start;
            for (int k = 1; k < m_lengths.Length; k++)
            {
                Vector3 point = Point((k - 1) / SamplesPerSegment, (float)((k - 1) % SamplesPerSegment + 1) / SamplesPerSegment);
                double dx = point.x - previous.x, dy = point.y - previous.y, dz = point.z - previous.z;
                m_lengths[k] = m_lengths[k - 1] + Math.Sqrt(dx * dx + dy * dy + dz * dz);
                previous = point;
            }
        }

        /// <summary>The point at that share of the length; exactly the last waypoint at 1.</summary>
        internal Vector3 Evaluate(float _ratio)
        {
            int last = m_lengths.Length - 1;
            if (_ratio >= 1f || last == 0)
            {
                return m_waypoints[_ratio >= 1f ? m_waypoints.Length - 1 : 0];
            }
            double distance = Math.Max(0.0, _ratio * m_lengths[last]);
            int k = 0;
            while (k < last - 1 && m_lengths[k + 1] < distance)
            {
                k++;
            }
            double span = m_lengths[k + 1] - m_lengths[k];
            double within = span > 0.0 ? (distance - m_lengths[k]) / span : 0.0;
            return Point(k / SamplesPerSegment, (float)((k % SamplesPerSegment + within) / SamplesPerSegment));
        }

        // The point at _t (0..1) of the segment from waypoint _i to waypoint _i + 1; the ends of the path take
        // mirrored neighbours as their outer control points.
        private Vector3 Point(int _i, float _t)
        {
            Vector3 p1 = m_waypoints[_i];
            Vector3 p2 = m_waypoints[_i + 1];
            Vector3 p0 = _i > 0 ? m_waypoints[_i - 1] : new Vector3(2f * p1.x - p2.x, 2f * p1.y - p2.y, 2f * p1.z - p2.z);
            Vector3 p3 = _i + 2 < m_waypoints.Length ? m_waypoints[_i + 2] : new Vector3(2f * p2.x - p1.x, 2f * p2.y - p1.y, 2f * p2.z - p1.z);
            return new Vector3(CatmullRom(p0.x, p1.x, p2.x, p3.x, _t), CatmullRom(p0.y, p1.y, p2.y, p3.y, _t), CatmullRom(p0.z, p1.z, p2.z, p3.z, _t));
        }

        private static float CatmullRom(float _p0, float _p1, float _p2, float _p3, float _t)
        {
            float t2 = _t * _t;
            return 0.5f * (2f * _p1 + (_p2 - _p0) * _t + (2f * _p0 - 5f * _p1 + 4f * _p2 - _p3) * t2 + (3f * _p1 - _p0 - 3f * _p2 + _p3) * t2 * _t);
        }
    }
}

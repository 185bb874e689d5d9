// Stand-in for DOTween (DG.Tweening): the tween manager. Tweens start when made (DOTween's auto-play), and the
// engine stand-in's loop advances them by game time each frame through Tick; Clear drops them all (engine reset).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>A tween callback, as OnComplete takes.</summary>
    public delegate void TweenCallback();

    /// <summary>Easing curves (DOTween's numbers); OutQuad, the one the game uses, is also every tween's curve.</summary>
    public enum Ease
    {
        OutQuad = 6,
    }

    /// <summary>How a path joins its points: a Catmull-Rom curve.</summary>
    public enum PathType
    {
        CatmullRom = 1,
    }

    /// <summary>How a path tween orients its target: not at all, it moves only.</summary>
    public enum PathMode
    {
        Ignore = 0,
    }

    /// <summary>Makes sequences and runs every tween that is not part of a sequence.</summary>
    public static class DOTween
    {
        private static readonly List<Tween> s_tweens = new List<Tween>();

        /// <summary>The running tweens that no sequence drives.</summary>
        internal static int ActiveCount { get { return s_tweens.Count; } }

        /// <summary>A new, empty sequence; it starts at once, so give it its parts in the same frame.</summary>
        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            Add(sequence);
            return sequence;
        }

        internal static void Add(Tween _tween)
        {
            s_tweens.Add(_tween);
        }

        /// <summary>A tween that joins a sequence is driven by it from then on.</summary>
        internal static void Remove(Tween _tween)
        {
            s_tweens.Remove(_tween);
        }

        /// <summary>Advances every running tween by _deltaTime seconds of game time; ended and killed ones leave.</summary>
        internal static void Tick(float _deltaTime)
        {
            Tween[] tweens = s_tweens.ToArray();
            for (int i = 0; i < tweens.Length; i++)
            {
                Tween tween = tweens[i];
                if (!s_tweens.Contains(tween))
                {
                    continue;
                }
                tween.m_elapsed += _deltaTime;
                // A target destroyed (Unity null) kills the tween quietly, without its OnComplete.
                bool isAlive = tween.Goto(tween.m_elapsed);
                if (!isAlive || tween.IsComplete)
                {
                    s_tweens.Remove(tween);
                }
            }
        }

        internal static void Clear()
        {
            s_tweens.Clear();
        }

        /// <summary>Runs a callback; an exception in it is logged, not thrown into the loop, as in DOTween's safe mode.</summary>
        internal static void Fire(TweenCallback _callback)
        {
            if (_callback == null)
            {
                return;
            }
            try
            {
                _callback();
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogError("DOTween: an error in a tween callback: " + exception);
            }
        }
    }
}

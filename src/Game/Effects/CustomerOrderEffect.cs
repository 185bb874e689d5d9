/*
 * Flies a sprite from its current position to EndPosition along a curved path while scaling it to
 * EndScale over Duration, with the trail particles active during the flight. When the flight
 * completes it hides the trail, runs OnComplete once and destroys itself through the content
 * service provider.
 */
using DG.Tweening;
using System;
using UnityEngine;
using Framework;

namespace Game.Effects
{
    [RequireComponent(typeof(SpriteRenderer))]
    public sealed class CustomerOrderEffect : Effect
    {
        [SerializeField]
        private ParticleSystem m_trailParticleSystem = null;

        public Vector3 EndPosition { get; set; }

        public Vector3 EndScale { get; set; }

        public Sprite Sprite { set { SpriteRenderer spriteRenderer = GetSpriteRenderer(); if (spriteRenderer != null) { spriteRenderer.sprite = value; } } }

        public Color Color { set { TrailParticleSystem.startColor = value; } }

        public Action OnComplete { get; set; }

        private ParticleSystem TrailParticleSystem { get { return m_trailParticleSystem; } }

        public override void Play()
        {
            GameObject particlesGameObject = TrailParticleSystem.gameObject;
            particlesGameObject.SetActive(true);

            Vector3 beginPosition = transform.position;
            Vector3 endPosition = EndPosition;
            // Zeroing z keeps the path, and the perpendicular derived from it, in the XY plane.
            beginPosition.z = 0f;
            endPosition.z = 0f;

            Vector3 path = endPosition - beginPosition;
            float delta = path.magnitude;

            // Crossing the path with forward or back picks a random side of the line, so the arc
            // bends left or right.
            Vector3 cross = Vector3.Cross(path, Utility.GetRandomBoolean() ? Vector3.forward : Vector3.back);
            Vector3 orth = cross.normalized;

            // The arc height is 15 to 30 percent of the distance, clamped to 1..3. Example:
            // distance 10 with factor 0.2 gives 2, distance 4 raises to 1, and distance 20 caps at
            // 3.
            float height = delta * Utility.GetRandomSingle(0.15f, 0.3f);
            if(height < 1.0f)
            {
                height = 1.0f;
            }
            else if(height > 3.0f)
            {
                height = 3.0f;
            }

            // The control point lies 25 to 50 percent along the path, pushed sideways by the
            // height. The CatmullRom path passes through it on its way to endPosition.
            Vector3 middleOfTheWay = beginPosition + path * Utility.GetRandomSingle(0.25f, 0.50f) + orth * height;

            Vector3[] pointsWay = { middleOfTheWay, endPosition };
            Tweener[] tweeners =
            {
                transform.DOPath(pointsWay, Duration, PathType.CatmullRom, PathMode.Ignore).SetEase(Ease.OutQuad),
                transform.DOScale(EndScale, Duration),
            };

            Sequence sequence = DOTween.Sequence();
            // Join runs the scale tween at the same time as the path tween, both lasting Duration.
            sequence.Append(tweeners[0]).Join(tweeners[1]);
            if (Delay > 0f)
            {
                sequence.SetDelay(Delay);
            }
            sequence.OnComplete(OnSequenceFinishedCallBack);
        }

        private void OnSequenceFinishedCallBack()
        {
            GameObject particlesGameObject = TrailParticleSystem.gameObject;
            particlesGameObject.SetActive(false);

            if (OnComplete != null)
            {
                OnComplete();
                // Cleared after the call so a later completion cannot invoke the same callback
                // again.
                OnComplete = null;
            }

            ContentServiceProvider.Destroy(this, true);
        }
    }
}

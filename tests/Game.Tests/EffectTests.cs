/*
 * Tests for effect components, each timed in engine frames. Create builds an inactive prefab
 * carrying the effect and sets its private asset id, delay and duration. It then lets the test add
 * components or fields, registers the prefab as a resource, and returns a copy made by
 * ContentServiceProvider. Tests call Play and advance EngineLoop time by whole frames. They check
 * the animator state, sprite, particle, tween and flight timing, when each effect counts as
 * finished or destroyed, and the callbacks.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Xunit;

using Framework.Types;
using Game.Effects;
using Game.Services;

namespace Game.Tests
{
    public class EffectTests : EngineTest
    {
        /// <summary>
        /// One 60 Hz frame, about 0.0167 s. Adding it steps just past a timing boundary.
        /// </summary>
        private const float FRAME = 1f / 60f;

        /// <summary>
        /// wire runs before registration, so whatever it adds is part of the prefab that the
        /// returned copy is made from.
        /// </summary>
        private static T Create<T>(float delay, float duration, Action<GameObject, T> wire = null) where T : Effect
        {
            string assetId = "Effects/" + typeof(T).Name;
            GameObject gameObject = new GameObject(assetId);
            // The prefab stays inactive so its own lifecycle methods do not run.
            gameObject.SetActive(false);
            T effect = gameObject.AddComponent<T>();
            SceneLoader.SetField(effect, "m_assetId", assetId);
            SceneLoader.SetField(effect, "m_delay", delay);
            SceneLoader.SetField(effect, "m_duration", duration);
            if (wire != null)
            {
                wire(gameObject, effect);
            }
            Resources.Register(assetId, gameObject);
            return Singleton<ServiceLocator>.Instance.ContentServiceProvider.Create<T>(assetId, true);
        }

        private static int StateHash(Animator animator)
        {
            // Hash of the current state on layer 0. The zero-delay row expects HASH_SHOW right
            // after Play, and a delayed effect expects 0 until the delay passes.
            return animator.GetCurrentAnimatorStateInfo(0).shortNameHash;
        }

        [Theory]
        [InlineData(0f)]
        [InlineData(0.5f)]
        public void AnimatorEffectPlaysShowAtOnceOrAfterDelayAndFinishesWhenDisabled(float delay)
        {
            AnimatorEffect effect = Create<AnimatorEffect>(delay, 1f);

            effect.Play();
            Assert.Equal(delay > 0f ? 0 : AnimatorConstants.HASH_SHOW, StateHash(effect.Animator));
            // Runs one frame past the delay; for example, with delay 0.5 it runs 0.5167 s.
            EngineLoop.RunFor(delay + FRAME);
            Assert.Equal(AnimatorConstants.HASH_SHOW, StateHash(effect.Animator));
            Assert.False(effect.IsFinished);

            // Disabling the object is enough to make the effect report finished.
            effect.gameObject.SetActive(false);
            Assert.True(effect.IsFinished);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ImageAnimatorEffectSpriteSetsImageAtNativeSizeOrNothingWithoutImage(bool hasImage)
        {
            ImageAnimatorEffect effect = Create<ImageAnimatorEffect>(0f, 1f, (gameObject, prefab) =>
            {
                Image image = gameObject.AddComponent<Image>();
                // The Image exists on both rows, but it is only wired into the effect when
                // hasImage is true.
                SceneLoader.SetField(prefab, "m_UIImage", hasImage ? image : null);
            });
            Sprite sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0f, 0f, 3f, 2f), new Vector2(0.5f, 0.5f));

            effect.Sprite = sprite;

            Image clonedImage = effect.GetComponent<Image>();
            Assert.Equal(hasImage ? sprite : null, clonedImage.sprite);
            // Native size of the 3×2 sprite rect. Without a wired Image, the sprite stays null and
            // the size stays 0×0.
            Assert.Equal(hasImage ? new Vector2(3f, 2f) : new Vector2(0f, 0f), clonedImage.sizeDelta);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StateExitDestroysTheEffectAndLeavesAnObjectWithoutOne(bool hasEffect)
        {
            // The second row uses a plain object with an Animator and no effect, to show that the
            // behaviour leaves it alone.
            Animator animator = hasEffect ? Create<AnimatorEffect>(0f, 1f).Animator : new GameObject("Plain").AddComponent<Animator>();
            AnimatorEffectStateMachineBehaviour behaviour = ScriptableObject.CreateInstance<AnimatorEffectStateMachineBehaviour>();

            behaviour.OnStateExit(animator, animator.GetCurrentAnimatorStateInfo(0), 0);

            // A destroyed object compares equal to null through the engine's == operator.
            Assert.Equal(hasEffect, animator.gameObject == null);
        }

        [Theory]
        [InlineData(0f)]
        [InlineData(0.2f)]
        public void ParticleSystemEffectStopsWaitsPlaysStopsAndIsDestroyedWhenNoParticleIsLeft(float delay)
        {
            ParticleSystemEffect effect = Create<ParticleSystemEffect>(delay, 0.3f);
            ParticleSystem particleSystem = effect.ParticleSystem;
            EngineLoop.Step(FRAME);
            // Started by hand so the test can show that Play stops it when there is a delay.
            particleSystem.Play();
            float start = Time.time;

            effect.Play();
            Assert.Equal(delay == 0f, particleSystem.isPlaying);
            Assert.True(EngineLoop.RunUntil(() => particleSystem.isPlaying, 1f));
            // Trace for delay 0.2: playing again at start+0.2, stopped at start+0.5 with particles
            // still alive, and destroyed at start+0.5+Lifetime once none are left.
            Assert.Equal(start + delay, Time.time, 0.001f);
            Assert.True(EngineLoop.RunUntil(() => !particleSystem.isPlaying, 1f));
            Assert.Equal(start + delay + 0.3f, Time.time, 0.02f);
            Assert.True(particleSystem.particleCount > 0);
            Assert.True(EngineLoop.RunUntil(() => effect == null, 1f));
            Assert.Equal(start + delay + 0.3f + ParticleSystem.Lifetime, Time.time, 0.02f);
        }

        [Theory]
        [InlineData(0f)]
        [InlineData(0.2f)]
        public void FadeOutEffectTweensBeginToEndColorAfterDelayThenIsDestroyed(float delay)
        {
            Color begin = new Color(1f, 0f, 0f, 1f);
            Color end = new Color(0f, 0f, 1f, 0.25f);
            FadeOutEffect effect = Create<FadeOutEffect>(delay, 0.5f);
            SpriteRenderer spriteRenderer = effect.GetSpriteRenderer();
            effect.BeginColor = begin;
            effect.EndColor = end;

            effect.Play();
            // Trace for delay 0.2 and duration 0.5: begin color at 0.2, a blend at 0.6833, and the
            // end color and destruction after two more frames, at 0.7167.
            EngineLoop.RunFor(delay);
            Assert.Equal(begin, spriteRenderer.color);
            EngineLoop.RunFor(0.5f - FRAME);
            Assert.True(effect != null);
            Assert.NotEqual(begin, spriteRenderer.color);
            Assert.NotEqual(end, spriteRenderer.color);
            EngineLoop.RunFor(2f * FRAME);
            Assert.True(effect == null);
            Assert.Equal(end, spriteRenderer.color);
        }

        [Fact]
        public void FadeOutEffectWithoutDurationIsDestroyedAtOnce()
        {
            // A zero duration destroys the effect inside Play, even though there is a 0.2 delay.
            FadeOutEffect effect = Create<FadeOutEffect>(0.2f, 0f);

            effect.Play();

            Assert.True(effect == null);
        }

        [Theory]
        [InlineData(0f, 2f, 1f)]
        [InlineData(0.2f, 20f, 3f)]
        public void CustomerOrderEffectFliesOnABowedCurveScalesThenCompletesOnceAndIsDestroyed(float delay, float distance, float bow)
        {
            CustomerOrderEffect effect = Create<CustomerOrderEffect>(delay, 1f, (gameObject, prefab) =>
            {
                GameObject trail = new GameObject("Trail");
                trail.transform.SetParent(gameObject.transform);
                // The trail starts inactive in the prefab. Play turns it on and the end of the
                // flight turns it off.
                trail.SetActive(false);
                SceneLoader.SetField(prefab, "m_trailParticleSystem", trail.AddComponent<ParticleSystem>());
            });
            Transform transform = effect.transform;
            ParticleSystem trailParticleSystem = effect.GetComponentInChildren<ParticleSystem>(true);
            Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            Color color = new Color(0f, 1f, 0f, 1f);
            transform.position = new Vector3(1f, 1f, 0f);
            effect.EndPosition = new Vector3(1f + distance, 1f, 0f);
            effect.EndScale = new Vector3(2f, 2f, 1f);
            effect.Sprite = sprite;
            effect.Color = color;
            int completed = 0;
            effect.OnComplete = () => completed++;
            Assert.Same(sprite, effect.GetSpriteRenderer().sprite);
            // Setting Color writes the trail's start color as well.
            Assert.Equal(color, trailParticleSystem.startColor);

            effect.Play();
            Assert.True(trailParticleSystem.gameObject.activeSelf);
            float offset = 0f;
            // Start and end both lie at y = 1, so the largest |y − 1| sampled on each step is the
            // height of the bow.
            EngineLoop.RunUntil(() =>
            {
                offset = Math.Max(offset, Math.Abs(transform.position.y - 1f));
                return effect == null;
            }, 2f);
            // Runs half a second past destruction to show that OnComplete fires only once.
            EngineLoop.RunFor(0.5f);

            Assert.True(effect == null);
            // Subtracting the extra 0.5 s leaves the completion time, which should be delay + 1 s
            // of flight.
            Assert.Equal(delay + 1f, Time.time - 0.5f, 0.02f);
            Assert.Equal(effect.EndPosition, transform.position);
            Assert.Equal(effect.EndScale, transform.localScale);
            Assert.InRange(offset, bow - 0.05f, bow + 0.001f);
            Assert.False(trailParticleSystem.gameObject.activeSelf);
            Assert.Equal(1, completed);
        }
    }
}

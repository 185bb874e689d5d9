/*
 * Runs the particle system once inside a coroutine: it restarts the system after Delay, stops
 * emission after Duration, waits until every live particle has died, then destroys the effect
 * through the content service provider.
 */
using Game.Services;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Effects
{
    [RequireComponent(typeof(ParticleSystem))]
    public sealed class ParticleSystemEffect : Effect
    {
        public override void Play()
        {
            StartCoroutine(PlayRoutine());
        }

        private IEnumerator PlayRoutine()
        {
            ParticleSystem particleSystem = ParticleSystem;
            float delay = Delay;
            float duration = Duration;
            IContentServiceProvider contentServiceProvider = ContentServiceProvider;

            // Stopping first makes a replay start from a fresh emission instead of continuing the
            // previous one.
            if (particleSystem.isPlaying)
            {
                particleSystem.Stop();
            }

            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }

            particleSystem.Play();

            // A Duration of zero or less stops emission immediately after Play.
            if (duration > 0f)
            {
                yield return new WaitForSeconds(duration);
            }

            particleSystem.Stop();

            if (particleSystem.particleCount > 0)
            {
                // Stop halts emission but lets existing particles finish. WaitWhile checks every
                // frame until the particle count reaches zero.
                yield return new WaitWhile(() => particleSystem.particleCount > 0);
            }

            contentServiceProvider.Destroy(this, true);
        }
    }
}

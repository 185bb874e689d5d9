/*
 * Effect that plays the animator's show state on layer 0, either at once or after Delay through a
 * coroutine. It reports completion through IsFinished.
 */
using System.Collections;
using UnityEngine;

namespace Game.Effects
{
    [RequireComponent(typeof(Animator))]
    public class AnimatorEffect : Effect
    {
        public bool IsFinished { get; private set; }

        private void OnDisable()
        {
            // Disabling counts as finished. Nothing else in this class sets IsFinished to true,
            // and Play resets it to false.
            IsFinished = true;
        }

        public override void Play()
        {
            float delay = Delay;
            IsFinished = false;
            if (delay > 0f)
            {
                StartCoroutine(PlayRoutine());
            }
            else
            {
                AnimatorPlay();
            }
        }

        private IEnumerator PlayRoutine()
        {
            float delay = Delay;
            yield return new WaitForSeconds(delay);
            AnimatorPlay();
        }

        private void AnimatorPlay()
        {
            Animator.Play(AnimatorConstants.HASH_SHOW, 0);
        }
    }
}

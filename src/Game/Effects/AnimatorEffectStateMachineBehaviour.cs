/*
 * When an animator state carrying this behaviour exits, it destroys the Effect on the same
 * GameObject through the content service provider, so the effect's lifetime follows its animation.
 * Objects without an Effect are left alone.
 */
using Game.Services;
using Framework;
using Framework.Types;
using UnityEngine;

namespace Game.Effects
{
    public sealed class AnimatorEffectStateMachineBehaviour : StateMachineBehaviour
    {
        private IContentServiceProvider ContentServiceProvider { get { return ServiceLocator.ContentServiceProvider; } }

        private ServiceLocator ServiceLocator { get { return Singleton<ServiceLocator>.Instance; } }

        public override void OnStateExit(Animator _animator, AnimatorStateInfo _stateInfo, int _layerIndex)
        {
            Entity objectEffect = _animator.GetComponent<Effect>();
            bool isEntityNull = objectEffect == null;
            if (isEntityNull)
            {
                return;
            }

            ContentServiceProvider.Destroy(objectEffect, true);
        }
    }
}

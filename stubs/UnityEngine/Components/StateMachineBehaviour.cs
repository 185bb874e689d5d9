// Stand-in for Unity's StateMachineBehaviour: a script on an Animator state. No animation runs here, so its callbacks
// run when the host (as Unity's animation system) calls them.
namespace UnityEngine
{
    /// <summary>Script attached to an Animator state; override the callbacks needed.</summary>
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}

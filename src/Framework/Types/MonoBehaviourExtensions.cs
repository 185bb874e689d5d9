using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace Framework.Types
{
    /// <summary>
    /// Extensions for behaviours.
    /// </summary>
    public static class MonoBehaviourExtensions
    {
        #region Methods

        /// <summary>
        /// A coroutine on _monoBehaviour that ends when each of the instructions has.
        /// </summary>
        public static Coroutine DoWait(this MonoBehaviour _monoBehaviour, IList<YieldInstruction> _instructionList)
        {
            return _monoBehaviour.StartCoroutine(DoWaitRoutine(_instructionList));
        }

        /// <summary>
        /// Waits on each in turn; as they run side by side, it ends when the last of them has.
        /// </summary>
        private static IEnumerator DoWaitRoutine(IList<YieldInstruction> _instructionList)
        {
            int n = _instructionList.Count;
            for (int i = 0; i < n; i++)
            {
                YieldInstruction instruction = _instructionList[i];
                yield return instruction;
            }
        }

        #endregion
    }
}

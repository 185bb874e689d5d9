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
        /// A coroutine on _monoBehaviour that ends when each of the instructions has. The list is
        /// copied first, since callers often hand back pooled lists before it ends.
        /// </summary>
        public static Coroutine DoWait(this MonoBehaviour _monoBehaviour, IList<YieldInstruction> _instructionList)
        {
            YieldInstruction[] instructionArray = new YieldInstruction[_instructionList.Count];
            _instructionList.CopyTo(instructionArray, 0);
            return _monoBehaviour.StartCoroutine(DoWaitRoutine(instructionArray));
        }

        /// <summary>
        /// Waits on each in turn; as they run side by side, it ends when the last of them has.
        /// </summary>
        private static IEnumerator DoWaitRoutine(YieldInstruction[] _instructionArray)
        {
            int n = _instructionArray.Length;
            for (int i = 0; i < n; i++)
            {
                YieldInstruction instruction = _instructionArray[i];
                yield return instruction;
            }
        }

        #endregion
    }
}

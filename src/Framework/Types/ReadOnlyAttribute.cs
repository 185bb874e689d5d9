using System;

using UnityEngine;

namespace Framework.Types
{
    /// <summary>
    /// Marks a serialized field that the inspector shows but does not let one edit.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ReadOnlyAttribute : PropertyAttribute
    {
    }
}

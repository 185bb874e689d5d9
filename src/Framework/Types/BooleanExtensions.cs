/*
 * Extension methods that turn a bool, or each element of a bool array, into "True" or "False"
 * through Convert.ToString.
 */
using System;

namespace Framework.Types
{
    public static class BooleanExtensions
    {
        public static string ConvertToString(this Boolean _instance)
        {
            return Convert.ToString(_instance);
        }
        /// <summary>
        /// Builds an array of the same length, element by element; an empty input gives an empty
        /// array.
        /// </summary>
        public static String[] ConvertToString(this Boolean[] _instance)
        {
            String[] strIns = new String[_instance.Length];
            for (int i = 0; i < _instance.Length; i++)
            {
                strIns[i]   = Convert.ToString(_instance[i]);
            }
            return strIns;
        }
    
    }
}

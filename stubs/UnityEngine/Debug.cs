// Stand-in for Unity's engine: Debug logging, to the console.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes log messages to standard output, warnings and errors to standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(Format(message));
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + Format(message));
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + Format(message));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }

        private static string Format(object message)
        {
            return message != null ? message.ToString() : "Null";
        }
    }
}

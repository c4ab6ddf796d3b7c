// Part of the engine stand-in: UnityEngine.Debug. Everything goes to the console (standard output).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        /// <summary>
        /// LogError writes to the same stream as Log with no error mark, unlike Unity, which
        /// records it as an error entry.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine(Text(message));
        }

        /// <summary>The exception's type, message and stack trace.</summary>
        public static void LogException(Exception exception)
        {
            if (exception == null)
            {
                Console.WriteLine("Null");
                return;
            }
            Console.WriteLine(exception.GetType().FullName + ": " + exception.Message);
            if (exception.StackTrace != null)
            {
                Console.WriteLine(exception.StackTrace);
            }
            if (exception.InnerException != null)
            {
                Console.WriteLine("Rethrow as inner exception:");
                LogException(exception.InnerException);
            }
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}

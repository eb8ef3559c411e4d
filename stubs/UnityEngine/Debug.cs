// Stand-in for the Unity engine: Debug writes the log to the console; Debug.logger.logEnabled switches it.
using System;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled = true;
        public void Log(object message) { if (logEnabled) Console.WriteLine(message); }
    }

    public static class Debug
    {
        public static readonly Logger logger = new Logger();

        public static void Log(object message) { logger.Log(message); }
        public static void LogWarning(object message) { if (logger.logEnabled) Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { if (logger.logEnabled) Console.Error.WriteLine("Error: " + message); }
    }
}

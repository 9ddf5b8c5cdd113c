using System;
using System.Configuration;
using System.IO;

namespace Logger.FileLogger
{
    /// <summary>
    /// Appends a line with the current time to the file that the LogFile setting names.
    /// </summary>
    public static class Logger
    {
        private static readonly object WriteLock = new object();

        public static void WriteCatchToFile(string message)
        {
            lock (WriteLock)
            {
                File.AppendAllText(ConfigurationManager.AppSettings["LogFile"], DateTime.Now + " " + message + Environment.NewLine);
            }
        }
    }
}

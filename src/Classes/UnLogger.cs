using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Caveo
{
    public static class UnLogger
    {
        public enum Mode { Start, Stop }
        public enum LogType { Info, Error }

        private static readonly string LogFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\WinFavs";
        // ReSharper disable once InconsistentNaming
        public static string _logPath = LogFolder + @"\Log.txt";
        private static readonly Dictionary<int, Stopwatch> Timers = new Dictionary<int, Stopwatch>();
        private static readonly object Lock = new object();

        public static void OpenLog()
        {
            Directory.CreateDirectory(LogFolder);
            Log("Log opened", LogType.Info, true);
        }

        public static void CloseLog()
        {
            Log("Log closed", LogType.Info, true);
        }

        // Start times the step under id; Stop writes the message with the time since its Start in place of {0}.
        public static void Log(string message, Mode mode, int id, LogType type, bool toConsole)
        {
            lock (Lock)
            {
                if (mode == Mode.Start)
                {
                    Timers[id] = Stopwatch.StartNew();
                }
                else
                {
                    Stopwatch sw;
                    message = string.Format(message, (Timers.TryGetValue(id, out sw) ? sw.ElapsedMilliseconds : 0) + " ms");
                }
            }
            Log(message, type, toConsole);
        }

        // Each line is appended and the file closed again, so the log can be attached while the app runs.
        // While another handle holds the file (the attachment of a mail being sent), the line goes to the console only.
        public static void Log(string message, LogType type, bool toConsole)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, type, message);
            if (toConsole) Console.WriteLine(line);
            try
            {
                lock (Lock) File.AppendAllText(_logPath, line + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}

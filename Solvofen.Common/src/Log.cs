/*
 * Appends timestamped lines to one log file per day under App_Data/Log, and keeps one time string
 * per named task under App_Data/Task. A single lock serializes every file access in this process,
 * so concurrent requests do not interleave writes.
 */
using System;
using System.IO;

namespace Solvofen.Common
{
    /// <summary>
    /// 本地日志（App_Data/Log）与定时任务时间（App_Data/Task）
    /// </summary>
    public static class Log
    {
        static readonly object locker = new object();

        /// <summary>记录异常</summary>
        public static void SaveException(string type, Exception ex)
        {
            // A null exception still writes a line, with an empty note.
            SaveNote(type, ex == null ? "" : ex.ToString());
        }

        /// <summary>记录一条日志</summary>
        public static void SaveNote(string type, string note)
        {
            string file = Paths.Map("/App_Data/Log/" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            lock (locker)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // Each line reads "[yyyy-MM-dd HH:mm:ss] type: note" and ends with CRLF.
                File.AppendAllText(file, string.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1}: {2}\r\n", DateTime.Now, type, note));
            }
        }

        /// <summary>保存任务 name 的时间</summary>
        public static void WriteTime(string name, string time)
        {
            string file = TimeFile(name);
            lock (locker)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // Overwrites the previous time for this task.
                File.WriteAllText(file, time);
            }
        }

        /// <summary>读取任务 name 的时间，从未写过时为 ""</summary>
        public static string ReadTime(string name)
        {
            string file = TimeFile(name);
            lock (locker)
            {
                return File.Exists(file) ? File.ReadAllText(file) : "";
            }
        }

        /// <summary>
        /// name becomes the file name as given, so a task called backup is stored in
        /// /App_Data/Task/backup.txt.
        /// </summary>
        static string TimeFile(string name)
        {
            return Paths.Map("/App_Data/Task/" + name + ".txt");
        }
    }
}

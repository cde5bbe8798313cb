/*
 * Appends timestamped lines to NORDENIA.log next to the executable. Both overloads build a header
 * and pass through Write, which holds a lock so concurrent writers do not interleave.
 */
using System;
using System.IO;

namespace NORDENIA.ConfigTools
{
    /// <summary>日志：追加到程序目录下的 NORDENIA.log。</summary>
    public class LogHelper
    {
        private static readonly object SynObj = new object();

        public static void WriteLog(string msg, Exception ex)
        {
            // The exception's ToString adds its type, message and stack trace after the message.
            Write("ERROR", msg + Environment.NewLine + ex);
        }

        public static void WriteLog(Type t, string msg)
        {
            Write("INFO " + t.FullName, msg);
        }

        private static void Write(string head, string msg)
        {
            lock (SynObj)
            {
                // An IOException while appending drops the entry; other exception types still
                // propagate.
                try
                {
                    File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "NORDENIA.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + head + "] " + msg + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}

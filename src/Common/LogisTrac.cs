using System;
using System.IO;

namespace MIVARA.Spin.Common
{
    /// <summary>
    /// 日志：每天一个文件 Log/yyyyMMdd.log，位于程序所在目录
    /// </summary>
    public static class LogisTrac
    {
        private static object _lock = new object();

        /// <summary>
        /// Appends one timestamped line. Every catch of the program calls it, so it never throws.
        /// </summary>
        public static void WriteLog(string message)
        {
            try
            {
                lock (_lock)
                {
                    string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                    Directory.CreateDirectory(folder);
                    string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log");
                    File.AppendAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, message, Environment.NewLine));
                }
            }
            catch
            {
            }
        }
    }
}

/*
 * Checks that WriteLog appends a message to today's file in the Log folder; a Guid makes the text
 * unique, so older lines cannot pass.
 */
using System;
using System.IO;
using MIVARA.Spin.Common;
using Xunit;

namespace MIVARA.Spin.Tests
{
    public class LogisTracTests
    {
        [Fact]
        public void WriteLog_AppendsTheLineToTodaysLog()
        {
            string message = "WriteLog:" + Guid.NewGuid();

            LogisTrac.WriteLog(message);

            string file = Path.Combine(AppContext.BaseDirectory, "Log", DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Contains(message, File.ReadAllText(file));
        }
    }
}

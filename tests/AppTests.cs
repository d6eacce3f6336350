/*
 * Checks App.Execute and LogHelper against real processes and the log file: a waited call to sh
 * must return only after its touch has run, a missing program must give false, and logged messages
 * must appear in AppLoader.log.
 */
using System;
using System.IO;
using AppLoader.BLL;
using AppLoader.BLL.Util;
using Xunit;

namespace AppLoader.Tests
{
    public class AppTests
    {
        [Fact]
        public void ExecuteWithWaitReturnsAfterTheProgramEnded()
        {
            // A fresh temp name that no earlier run can have created, so the file exists only if
            // this run's shell touched it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Assert.True(App.Execute("sh", "-c \"sleep 1; touch " + file + "\"", true));
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void ExecuteOfAMissingProgramGivesFalse()
        {
            Assert.False(App.Execute("no-such-program-" + Guid.NewGuid()));
        }

        [Fact]
        public void MessagesReachTheLog()
        {
            string id = Guid.NewGuid().ToString();
            LogHelper.Instance.Warn("warn " + id);
            LogHelper.Instance.Info("owner", "info " + id);
            string log;
            // FileShare.ReadWrite lets this read open the log while the logger may still hold it
            // open for writing.
            using (var stream = new FileStream("AppLoader.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                log = new StreamReader(stream).ReadToEnd();
            }
            Assert.Contains("WARN  AppLoader - warn " + id, log);
            Assert.Contains("owner, info " + id, log);
        }
    }
}

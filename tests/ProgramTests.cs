/*
 * Runs the built loader as its own mono process in a fresh temp folder holding the exe, the
 * log4net files and a newly written AppList.xml, then checks which touch entries left files behind
 * and that the log got an error line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using AppLoader.BLL;
using AppLoader.BLL.Util;
using Xunit;

namespace AppLoader.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartsTheEntriesMarkedStartAndLogsAFailure()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "AppLoader.exe", "log4net.dll", "log4net.config" }) {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(dir, name));
            }
            string[] files = { Path.Combine(dir, "1"), Path.Combine(dir, "2"), Path.Combine(dir, "3") };
            // Three entries keep Start at its default while the second turns it off, and the
            // unknown program sits between two touches to show that a failed start does not stop
            // the later entries.
            var list = new List<FileSetting> {
                new FileSetting { FileName = "touch", Args = files[0] },
                new FileSetting { FileName = "touch", Args = files[1], Start = false },
                new FileSetting { FileName = "no-such-program-" + Guid.NewGuid() },
                new FileSetting { FileName = "touch", Args = files[2] }
            };
            Assert.True(SettingHelper.Object2Xml(list, Path.Combine(dir, "AppList.xml")));

            var start = new ProcessStartInfo("mono", "AppLoader.exe") { WorkingDirectory = dir, UseShellExecute = false };
            using (Process loader = Process.Start(start)) {
                // The 60 second limit makes a loader that never exits fail the test instead of
                // hanging it.
                Assert.True(loader.WaitForExit(60000));
            }
            // Gives the touch processes started by the loader a moment to finish after the loader
            // itself has exited.
            Thread.Sleep(1000);

            Assert.True(File.Exists(files[0]));
            Assert.False(File.Exists(files[1]));
            Assert.True(File.Exists(files[2]));
            Assert.Contains(" ERROR ", File.ReadAllText(Path.Combine(dir, "AppLoader.log")));
        }
    }
}

using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using AppLoader.BLL;

namespace AppLoader
{
    static class Program
    {
        /// <summary>
        /// Starts each entry of AppList.xml marked Start once its DelayMinutes have passed since the
        /// loader started, in order of delay (equal delays keep the list's order), and exits after
        /// the last one. A failed start is logged by App.Execute and the next entry goes on.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Stopwatch clock = Stopwatch.StartNew();
            foreach (FileSetting file in App.FileList.Where(f => f.Start).OrderBy(f => f.DelayMinutes)) {
                TimeSpan wait = TimeSpan.FromMinutes(file.DelayMinutes) - clock.Elapsed;
                if (wait > TimeSpan.Zero) {
                    Thread.Sleep(wait);
                }
                App.Execute(file.FileName, file.Args);
            }
        }
    }
}

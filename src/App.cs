/*
 * Keeps a list of programs to launch, each with a start flag, file name, arguments and a delay in
 * minutes, and starts processes for them. The list is read from AppList.xml in the application's
 * startup folder the first time FileList is used, and SaveSetting writes that same cached list
 * back to the file. Execute starts a process and can wait for it to end; it logs any exception
 * through LogHelper and returns false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using AppLoader.BLL.Util;

namespace AppLoader.BLL
{
    public class FileSetting
    {
        bool m_start = true;
        string m_fileName = "";
        string m_args = "";
        int m_delayMinutes;

        public bool Start {
            get { return m_start; }
            set { m_start = value; }
        }

        public string FileName {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public string Args {
            get { return m_args; }
            set { m_args = value; }
        }

        public int DelayMinutes {
            get { return m_delayMinutes; }
            set { m_delayMinutes = value; }
        }
    }

	public static class App
	{
		static string m_pathOfApp = "";

        public static string PathOfApp {
            get { 
                // An empty string means the startup path has not been looked up yet, so it is read
                // once and then reused.
                if (m_pathOfApp == "") {
                    m_pathOfApp = System.Windows.Forms.Application.StartupPath;
                }
                return m_pathOfApp;
            }
        }

        public static string FileOfSetting {
            get { return Path.Combine(PathOfApp, "AppList.xml"); }
        }

        static List<FileSetting> m_fileList = null;

        public static List<FileSetting> FileList {
            get {
                // The file is read only on first access, and every later caller shares and edits
                // the same list instance.
                if (m_fileList == null) {
                    ReadSetting();
                }
                return m_fileList; 
            }
        }

        public static bool SaveSetting()
        {
            // This goes through FileList, so saving before any read first loads the file and then
            // writes it back.
            return SettingHelper.Object2Xml(FileList, FileOfSetting);
        }

        private static void ReadSetting()
        {
            m_fileList = SettingHelper.Xml2Object<List<FileSetting>>(FileOfSetting);
            // Xml2Object returns null for a missing, unreadable or invalid file, so FileList
            // always hands out a usable empty list instead.
            if (m_fileList == null) {
                m_fileList = new List<FileSetting>();
            }
        }

        #region 应用程序操作

        public static bool Execute(string cmd, string args, bool wait)
        {
            try {
                // Disposing the Process only releases this handle and does not stop the started
                // program; when wait is false the method returns right after Start.
                using (Process p = new Process()) {
                    p.StartInfo.FileName = cmd;      //要执行的程序名称
                    p.StartInfo.Arguments = args;
                    p.Start();                          //可以打开应用程序、/或打开具有关联性的文件/或打开Url
                    if (wait) {
                        p.WaitForExit();                //等待进程结束
                    }
                }
            } catch (Exception ex) {
                LogHelper.Instance.Error(ex);
                return false;
            }
            return true;
        }

        public static bool Execute(string cmd, string args)
        {
            return App.Execute(cmd, args, false);
        }

        public static bool Execute(string cmd)
        {
            return App.Execute(cmd, "", false);
        }

        #endregion
    }
}

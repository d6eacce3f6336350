/*
 * Wraps a log4net logger behind ERROR, INFO, WARN and DEBUG calls. The static constructor runs
 * before any instance exists: it turns on quiet mode and loads log4net.config from the
 * executable's base directory. Instance lazily creates one shared logger named "AppLoader", while
 * the public constructors build loggers by name or by type. The exception-only overloads log an
 * empty message together with the exception, and the owner overloads put the owner's text in front
 * of the message, separated by a comma.
 */
using System;
using log4net;
using log4net.Config;

namespace AppLoader.BLL.Util {
    /// <summary>
    /// Writing logTypeInfo to IO
    /// </summary>
    public class LogHelper
    {
        private static LogHelper m_instance = null;

        /// <summary>
        /// Each public constructor replaces this default logger, so it is kept only by the private
        /// parameterless constructor.
        /// </summary>
        private ILog m_logger = LogManager.GetLogger("Caltetix.Soul.Common");

        private ILog Logger {
            get { return m_logger; }
            set { m_logger = value; }
        }
        
        private LogHelper()
        {
        }

        public static LogHelper Instance {
            get {
                if (m_instance == null) {
                    m_instance = new LogHelper("AppLoader");
                }
                return m_instance;
            }
        }

        public LogHelper(string type)
        {
            Logger = LogManager.GetLogger(type);
        }

        public LogHelper(Type type)
        {
            Logger = LogManager.GetLogger(type);
        }

        static LogHelper()
        {
            // Quiet mode stops log4net from writing its own internal diagnostic messages.
            log4net.Util.LogLog.QuietMode = true;
            // Read from the executable's folder, whatever the current working directory.
            Configure(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config"));
        }

        /// <summary>
        /// Configures log4net from a file
        /// </summary>
        /// <param name="file">log4net config file location</param>
        public static void Configure(string file)
        {
            XmlConfigurator.Configure(new System.IO.FileInfo(file));
        }

        /// <summary>
        /// 错误（ERROR）
        /// 严重的错误，导致某功能不能正常运行时记录的信息，如数据库操作失败，代码异常等。
        /// </summary>
        public void Error(object message, Exception exception)
        {
            Logger.Error(message, exception);
        }

        public void Error(object message)
        {
            Logger.Error(message);
        }

        public void Error(Exception exception)
        {
            // The message is an empty string, so the log entry carries only the exception and its
            // details.
            Logger.Error("", exception);
        }

        /// <summary>
        /// 信息（INFO）
        /// 普通的信息需要立即记录，但是又不是错误的时候，就记录INFO 。
        /// </summary>
        public void Info(object message, Exception exception)
        {
            Logger.Info(message, exception);
        }

        public void Info(object message)
        {
            Logger.Info(message);
        }

        /// <summary>
        /// 警告（WARN）
        /// 正常的但是需要关注的情况，如使用了废弃的API，缓存容量已经达到限制的80%等。
        /// </summary>
        public void Warn(object message, Exception exception)
        {
            Logger.Warn(message, exception);
        }

        public void Warn(object message)
        {
            Logger.Warn(message);
        }


        public void Error(object owner, object message)
        {
            // The owner must not be null because ToString is called on it; with owner "Loader" and
            // message "failed", the line logged is "Loader, failed".
            Logger.Error(owner.ToString() + ", " + message);
        }

        public void Info(object owner, object message)
        {
            Logger.Info(owner.ToString() + ", " + message);
        }

        public void Info(Exception exception)
        {
            Logger.Info("", exception);
        }

        /// <summary>
        /// 调试(Debug)
        /// 范围广泛的信息记录，调试级别为最低优先级。
        /// </summary>
        public void Debug(object message, Exception exception)
        {
            Logger.Debug(message, exception);
        }

        public void Debug(object message)
        {
            Logger.Debug(message);
        }

        public void Debug(Exception exception)
        {
            Logger.Debug("", exception);
        }

        public void Debug(object owner, object message)
        {
            // This follows the same owner-prefix format as the Error and Info overloads, but logs
            // at the lowest priority, DEBUG.
            Logger.Debug(owner.ToString() + ", " + message);
        }
    }
}

/*
 * Static facade over one log4net logger, configured once in the static constructor before any Info
 * or Error call writes; the exception overload logs the exception's message together with the
 * exception.
 */
using System;
using log4net;
using log4net.Config;

namespace Log4NetWrapper
{
    /// <summary>
    /// Writes through log4net, set up from the log4net section of Web.config.
    /// </summary>
    public static class Logger
    {
        private static readonly ILog Log;

        static Logger()
        {
            XmlConfigurator.Configure();
            Log = LogManager.GetLogger(typeof(Logger));
        }

        public static void Info(string message)
        {
            Log.Info(message);
        }

        public static void Error(string message)
        {
            Log.Error(message);
        }

        /// <summary>
        /// A null exception throws NullReferenceException here, because its Message is read before
        /// log4net is called.
        /// </summary>
        public static void Error(Exception exception)
        {
            Log.Error(exception.Message, exception);
        }
    }
}

/*
 * Exposes one shared ObvonoLogger, built by the static constructor and reached through the Log
 * property. The private constructor stops other code from creating more instances.
 */
using System;

namespace Jalvetia.Obvono.Core.Utilities.Logging
{
    public class ObvonoLogger
    {
        //This is a singleton!
        private static readonly ObvonoLogger Instance;

        /// <summary>
        /// The runtime runs a static constructor once, before Log is first read, so Instance is set
        /// without any locking here.
        /// </summary>
        static ObvonoLogger()
        {
            //Configure the Instance
            Instance = new ObvonoLogger();
        }

        private ObvonoLogger()
        {
        }

        //This is the actual Instance, therefore static
        public static ObvonoLogger Log
        {
            get { return Instance; }
        }

        public void Error(Exception exception)
        {
        }

        public void Error(string error)
        {
        }

        public void Error(Exception exc, string error)
        {
        }

        public void Warn(string message)
        {
        }

        public void Debug(string message)
        {
        }

        public void Trace(string message)
        {
        }

    }
}

using System;

namespace ZalveVio
{
    ///================================
    /// Log entry class
    /// One message and the time it was made.
    ///=================================
    class LogEntry
    {
        ///---------------------------------
        /// Constructor
        ///---------------------------------
        public LogEntry(string message)
        {
            LogTime = DateTime.Now;
            Message = message;
        }

        ///---------------------------------------
        /// Property
        ///---------------------------------------
        public DateTime LogTime { get; }

        public string Message { get; }
    }
}

/*
 * Appends timestamped lines to one text log file in the user's personal folder, shared through a
 * single lazily created instance. The static Write method goes through Instance, which builds the
 * object on first use; the constructor creates the folder if needed, opens the file for appending
 * and writes a separator header with the current time; WriteLog then writes and flushes each entry
 * under the shared sync lock.
 */
using System;
using System.IO;

namespace ZalveVio
{
    ///================================
    /// Logger class
    /// This is a singleton class.
    ///=================================
    public class Logger
    {
        private static string logDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\ZalveVio";
        private static string logFile = @"log.txt";
        private static Logger instance;
        private static object sync = new object();
        private FileStream file;
        private StreamWriter log;
        /// <summary>
        /// Static field initializers run in textual order, so logDirectory and logFile must stay
        /// declared above this line or they would still be null when formatted.
        /// </summary>
        private static string logPath = String.Format(@"{0}\{1}", logDirectory, logFile);

        ///---------------------------------
        /// Coinstructor
        ///---------------------------------
        private Logger()
        {
            // Any failure here is swallowed and leaves log null; each later WriteLog call then
            // throws inside its own try and is silently absorbed too.
            try
            {
                // initialize log file
                if (!Directory.Exists(logDirectory))
                {
                    Directory.CreateDirectory(logDirectory);
                }

                // open and head line.
                file = File.Open(logPath, FileMode.Append, FileAccess.Write);
                log = new StreamWriter(file);
                log.WriteLine(String.Format("\r\n\r\n\r\n========= {0} =========", DateTime.Now.ToString("yyyy-MM-dd/HH:mm:ss")));
            }
            catch (Exception)
            {
                // Do nothing.
            }

        }

        ///-------------------------------
        /// Destructor.
        ///-------------------------------
        ~Logger()
        {
            // The stream is only disposed if the constructor managed to open it.
            if (file != null)
            {
                file.Dispose();
            }
        }

        ///----------------------------------
        /// Write log.
        ///----------------------------------
        private void WriteLog(string message)
        {
            // The same sync object guards instance creation, so concurrent callers write and flush
            // one entry at a time.
            lock (sync)
            {
                LogEntry entry = new LogEntry(message);
                try
                {
                    this.log.WriteLine(string.Format("{0}\t{1}", entry.LogTime, entry.Message));
                    this.log.Flush();
                }
                catch (Exception)
                {
                    // Do nothing.
                }
            }

        }

        ///---------------------------------------
        /// Property
        ///---------------------------------------
        public static Logger Instance
        {
            get
            {
                // The outer check skips locking once the instance exists; the inner check stops a
                // thread that waited on the lock from creating a second one.
                if (instance == null)
                {
                    lock (sync)
                    {
                        if (instance == null)
                        {
                            instance = new Logger();
                        }
                    }
                }
                return instance;
            }
        }

        ///-------------------------------------
        /// Public Method.
        ///-------------------------------------
        public static void Write(string message)
        {
            Instance.WriteLog(message);
        }
    }
}

/*
 * Appends timestamped lines to one log file per day, kept in a logs folder under the working
 * directory.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace OnAirReportTransporter
{
    public class LogManager
    {
        public static void Write(string msg)
        {
            string logFileName = "logs/" + DateTime.Today.ToString("yyyyMMdd") + "_log.txt";
            if (!Directory.Exists("logs/"))
            {
                // This runs outside the try, so a failure to create the folder reaches the caller.
                Directory.CreateDirectory("logs");
            }
            // The timestamp uses the current culture's general date and time format.
            msg = DateTime.Now.ToString("G") + " -> " + msg + Environment.NewLine;
            try
            {
                File.AppendAllText(logFileName, msg);
            }
            catch(Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
            }
        }
    }
}

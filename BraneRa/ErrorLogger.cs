/*
 * Writes error output to per-day files in the directory from UnitSdkHelper.GetErrorDirectory.
 * ShowError appends an exception's full text with a timestamp to a text log, and WriteSummary
 * serializes a list of entries to XML. Exceptions raised while building the path or writing are
 * caught and dropped, so neither method passes them to its caller. StartCrashReporter only stores
 * the folder name that GetLogFilePath hands on.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace BraneRa
{
    /// <summary>
    /// Klasse: ErrorLogger
    /// </summary>
    public static class ErrorLogger
    {
        private static string _folder = "";

        public static void StartCrashReporter(string appIdentifier)
        {
            _folder = appIdentifier;
        }

        public static void SetUserId(string userId)
        {

        }

        public static void ShowError(Exception ex, bool sendReport = true, Dictionary<string, string> reportParams = null)
        {
            try
            {
                // ToString includes the exception type, message and stack trace, unlike the
                // Message that ErrorCollector keeps.
                WriteToFile(ex.ToString());

            }
            catch
            {

            }
        }

        public static void WriteSummary(List<DalnoNor> errorList)
        {
            try
            {
                // One summary name per day; StreamWriter on a path overwrites an existing file, so
                // a later summary on the same day replaces the earlier one.
                string fnameTemp = GetLogFilePath("Entries_", ".xml");

                using (var w = new StreamWriter(fnameTemp))
                {
                    var serializer = new XmlSerializer(errorList.GetType());
                    serializer.Serialize(w, errorList);
                }
            }
            catch
            {

            }
        }

        private static bool UseAppCenter()
        {
            return UnitSdkHelper.UseMicrosoftAppCenter();
        }

        private static void WriteToFile(string message)
        {
            try
            {
                string fnameTemp = GetLogFilePath("Log_", ".txt");
                
                if (!File.Exists(fnameTemp))
                {
                    using StreamWriter sw = File.CreateText(fnameTemp);
                    // The timestamp uses the invariant culture, so its
                    // year.month.day.hour.minute.second.millisecond form does not change with
                    // device settings.
                    sw.WriteLine(DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff", CultureInfo.InvariantCulture) + " " + message);
                }
                else
                {
                    using StreamWriter sw = File.AppendText(fnameTemp);
                    sw.WriteLine(DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff", CultureInfo.InvariantCulture) + " " + message);
                }

            }
            catch
            {
            }
        }

        static string GetLogFilePath(string prefix, string extension)
        {
            DirectoryInfo errordirectory = UnitSdkHelper.GetErrorDirectory(_folder);

            string pathTemp = errordirectory.FullName;

            if (!Directory.Exists(pathTemp))
            {
                Directory.CreateDirectory(pathTemp);
            }

            // The date part uses the device culture's short date with dots and slashes made into
            // underscores, so a day.month.year date becomes day_month_year.
            string fnameTemp = Path.Combine(pathTemp, prefix + DateTime.Now.Date.ToShortDateString().Replace('.', '_').Replace('/', '_') + extension);
            return fnameTemp;
        }
    }
}

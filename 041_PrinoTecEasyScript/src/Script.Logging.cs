/*
 * Provides static helpers for Script. WriteLog appends a timestamped line to a daily log file
 * under the user's Documents folder. WriteException flattens an exception into one line, logs it
 * through WriteLog and returns the text. VerifyMMErrorRowCompliance scans a file's lines for a
 * known column-header row and returns a status code. Each method catches its own errors instead of
 * raising them to callers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        #region Public MM Logging Members
        public static void WriteLog(string Data)
        {
            try
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), @"Logs\Demo");

                // Create the log folder if it does not exist yet.
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                // The file name carries the local date, so each calendar day gets its own log
                // file.
                path = Path.Combine(path, "MM_" + DateTime.Now.ToString("yyyyMMdd") + ".log");

                // FileMode.Append creates the file if it is missing and writes at its end, so
                // earlier entries are kept.
                FileStream fStream = new FileStream(path, FileMode.Append);
                var sWriter = new StreamWriter(fStream);
                // Each entry is prefixed with the local time in 12-hour form with an AM/PM marker.
                sWriter.WriteLine(String.Format("{0:MM/dd/yyyy h:mm:ss tt}: {1}", DateTime.Now, Data));
                sWriter.Flush();
                sWriter.Close();
                fStream.Close();
            }
            catch
            {
                //; Not much can go here, if we cannot log, just ignore errors
            }
        }
        public static string WriteException(Exception ex)
        {
            try
            {
                if (ex != null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Exception: ").Append(ex.Message);

                    if (ex.InnerException != null)
                        sb.Append("; Inner Exception: ").Append(ex.InnerException.Message);

                    // Source is appended directly after the previous message text, with no
                    // separator.
                    sb.Append(ex.Source);

                    if (ex.StackTrace != null)
                        sb.AppendLine(ex.StackTrace);

                    // Replacing CRLF with spaces joins the stack trace lines, so the whole
                    // exception is written as a single log line.
                    sb.Replace("\r\n", " ");

                    string Data = sb.ToString();
                    Script.WriteLog(Data);

                    return Data;
                }
                else
                {
                    // A null exception writes nothing to the log.
                    return string.Empty;
                }
            }
            catch
            {
                //; Not much can go here, if we cannot log, just ignore errors
                return string.Empty;
            }
        }

        /// <summary>
        /// A method to verify an MM export file was created with proper row compliance
        /// </summary>
        /// <param name="lines">the lines of the file</param>
        public static int VerifyMMErrorRowCompliance(System.Collections.Generic.List<string> lines)
        {
            int headerIndex = -1;

            try
            {
                if (lines == null)
                    return -1;

                if (lines.Count == 0)
                    return -1;


                headerIndex = -1;
                int i = lines.Count - 1;
                int offset = 0;
                object row;
                // Lines are scanned from the first one forward. Each is compared after removing
                // pipes, trimming and lowercasing, so "| Order |" matches "order".
                while (offset <= i)
                {
                    row = lines[offset].Replace("|", string.Empty).Trim().ToLower();

                    if ((row as string == "e-value" || row as string == "order" || row as string == "date/time" || row as string == "open/close" || row as string == "money management" || row as string == "balance"))
                    {
                        // The loop breaks on the first match, so headerIndex is still -1 whenever
                        // this check runs.
                        if (headerIndex == -1)
                            headerIndex = offset;

                        break;
                    }

                    // Master-file markers count only on lines that come before the first header
                    // row.
                    if (((row as string) == "header") || ((string)row).StartsWith("linesum") || (row as string).StartsWith("grouplist"))
                    {
                        return 3; //; Bypass check if this is a master file or it cannot be verified
                    }

                    offset++;
                }

                // If no line is a header or a master marker, the result is 0.
                if (headerIndex == -1)
                    return 0;

                // The loop broke on the header row, so offset equals headerIndex here and the
                // result is 1.
                return offset - headerIndex + 1;


            }
            catch
            {
                // Any exception, such as a null entry in the list, returns -1, the same as null or
                // empty input.
                return -1;
            }

        }
        #endregion
    }
}

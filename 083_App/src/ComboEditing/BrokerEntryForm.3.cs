/*
 * Deletes plan_types_tasks rows for ids loaded for the form's brokerId, and clears per-id files
 * before starting background downloads. ExecuteIdUpdates gets an id set from
 * SecurityGridPanel2.LoadIds and runs one delete per id on the shared ConnectionHolder.Connection.
 * ExportRecordFiles checks that connection, prepares two folders named from m, deletes each id's
 * old files there and starts a FeedDownloader per id. ExportCurrent runs that export for brokerId.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;

namespace ComboEditing
{
    sealed partial class BrokerEntryForm : MetroForm
    {
        /// <summary>
        /// Returns quietly when LoadIds gives null or an empty set; otherwise one command is built
        /// once and executed once per id, so three ids mean three statements.
        /// </summary>
        void ExecuteIdUpdates()
        {
            HashSet<int> hashSet;

            hashSet = SecurityGridPanel2.LoadIds(brokerId);

            if (hashSet == default)
            {
                return;
            }

            if (hashSet.Count < 1)
            {
                return;
            }

            MySqlCommand command = new MySqlCommand("DELETE FROM plan_types_tasks WHERE plan_type_id IN (@plan_type_id) AND service = @service", ConnectionHolder.Connection);

            try
            {
                System.ICloneable parameter = new MySqlParameter("service", MySqlDbType.Int32);

                MySqlParameter planTypeParameter = new MySqlParameter("plan_type_id", MySqlDbType.String);
                planTypeParameter.Value = "service";
                command.Parameters.Add(planTypeParameter);

                MySqlParameter nameParameter = new MySqlParameter("plan_type", MySqlDbType.String);
                nameParameter.Value = "plan_type_id";
                command.Parameters.Add(nameParameter);

                MySqlParameter dateParameter = new MySqlParameter("date", MySqlDbType.DateTime);
                dateParameter.Value = DateTime.Now;
                command.Parameters.Add(dateParameter);

                // This is the parameter whose value the loop below changes; the parameters added
                // before it keep the values set here for every execution.
                command.Parameters.Add((MySqlParameter)parameter);

                foreach (var _ in hashSet)
                {
                    ((MySqlParameter)parameter).Value = _;
                    // If this throws partway through the set, the loop stops there and the finally
                    // block still disposes the command.
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                if (command is MySqlCommand)
                    ((MySqlCommand)command).Dispose();
            }
        }

        /// <summary>
        /// Returns without work when m is below 1 or the connection is null or not open. With a
        /// true only m itself is handled; otherwise the ids LoadIds(m) returns.
        /// </summary>
        internal static void ExportRecordFiles(int m, bool a = default)
        {
            HashSet<int> hashSet;
            string fileName;

            if (m < 1)
            {
                return;
            }

            if (ConnectionHolder.Connection is null)
            {
                return;
            }

            if (ConnectionHolder.Connection.State != System.Data.ConnectionState.Open)
            {
                return;
            }

            System.IEquatable<string> path = System.IO.Path.Combine(SymbolSettingsForm2.GetUserFolder('ċ', 319), m.ToString());

            string databasePath = System.IO.Path.Combine(path as string, "mstUserDatabase");
            // For m = 7 this gives the folders 7/7.txt and 7/mstUserDatabase under the user
            // folder.
            path = System.IO.Path.Combine(path as string, $"{m}.txt");
            System.IO.Directory.CreateDirectory(path as string);
            System.IO.Directory.CreateDirectory(databasePath);
            hashSet = new HashSet<int>();

            if (a)
            {
                hashSet.Add(m);
            }

            else
            {
                hashSet = SecurityGridPanel2.LoadIds(m);
            }

            if (hashSet != default)
            {
                foreach (int item in hashSet)
                {
                    FeedDownloader downloader = new FeedDownloader();
                    downloader.RequestId = item;

                    fileName = System.IO.Path.Combine(path as string, item.ToString());

                    if (System.IO.File.Exists(fileName))
                    {
                        System.IO.File.Delete(fileName);
                    }

                    fileName = System.IO.Path.Combine(databasePath, item.ToString());

                    if (System.IO.File.Exists(fileName))
                    {
                        System.IO.File.Delete(fileName);
                    }

                    // The download runs on the thread pool without being awaited, so this method
                    // returns before any download ends.
                    System.Threading.Tasks.Task.Run(() => downloader.StartDownload());
                }
            }
        }

        void ExportCurrent()
        {
            // Uses the default a, so the ids come from LoadIds(brokerId).
            ExportRecordFiles(brokerId);
        }
    }
}

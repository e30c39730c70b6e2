/*
 * Loads tab-separated tick lines from a text file into the open SQLite Connection, staging each
 * row in a tmp table of an attached database and then copying the staged rows into main.ticks
 * within one transaction. GetLastUpdate reads the newest stored tick date. The static helpers pass
 * straight through to Stream, Encoding, Component and string formatting calls.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;


namespace App.SymbolSelection
{
	#region SQLite engine
	internal sealed partial class FeedSession: IDisposable
	{
		/// <summary>
		/// Runs once, before the type is first used, so the resolver is registered ahead of any
		/// import.
		/// </summary>
		static FeedSession()
		{
			SubscriptionManager.RegisterResourceResolver();
		}

		/// <summary>
		/// Returns without doing anything when Connection is null or not open, or when the file
		/// does not exist.
		/// </summary>
		void ImportFile(string db)
		{
			if (Connection == null) return;
			if (Connection.State != System.Data.ConnectionState.Open) return;
			if (!File.Exists(db)) return;

			char[] seps = { '\t'};
			// FileShare.ReadWrite lets the file be read while another process still has it open
			// for writing.
			using (System.IO.Stream fstream = new FileStream(db, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
				using (System.IO.Stream buffered = new BufferedStream(fstream)) {
					using (System.IO.TextReader js = new StreamReader(buffered)) {
						// transaction improves time
						using (System.Data.SQLite.SQLiteTransaction tr = Connection.BeginTransaction()) {
							using (System.Data.SQLite.SQLiteCommand attach = new System.Data.SQLite.SQLiteCommand("ATTACH DATABASE @file AS tmpdb", Connection)) {
								attach.ExecuteNonQuery();
							}
							// A failure in staging or copying rolls back both steps, and the
							// exception is logged rather than rethrown, so the caller sees no
							// error.
							try {
								using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("INSERT OR REPLACE INTO tmpdb.tmp (date,bid,ask,last,lastsize,lastmx,totalvol,dailyvol,askmx,bidmx,conditions,datapoints,db) VALUES (@date,@bid,@ask,@last,@lastsize,@lastmx,@totalvol,@dailyvol,@askmx,@bidmx,@conditions,@dp,@db)", Connection)) {
									
									while (true) {
										string line = js.ReadLine();
										if (line == null) break;
										
										// for each tick
										string[] dv = line.Split(seps);
										// The first five fields are required. A line such as
										// "d\t1.5\t100\t2000\t1.4" splits into five fields and is
										// kept, while a four-field line is skipped.
										if (dv.Length < 5) continue;

										// The one command is reused for every line, so its
										// parameters are cleared before being added again.
										cmd.Parameters.Clear();
										// defaults
										cmd.Parameters.Add("@date", System.Data.DbType.String).Value = dv[0];
										cmd.Parameters.Add("@last", System.Data.DbType.String).Value = dv[1];
										cmd.Parameters.Add("@lastsize", System.Data.DbType.String).Value = dv[2];
										cmd.Parameters.Add("@totalvol", System.Data.DbType.String).Value = dv[3];
										cmd.Parameters.Add("@bid", System.Data.DbType.String).Value = dv[4];
										// optionals
										object ask = DBNull.Value;
										// Missing trailing fields stay DBNull and are stored as
										// NULL; a six-field line fills only ask.
										object askmx = DBNull.Value;
										object bidmx = DBNull.Value;
										if (dv.Length > 5) ask = dv[5];
										if (dv.Length > 6) askmx = dv[6];
										if (dv.Length > 7) bidmx = dv[7];
										// add values
										cmd.Parameters.Add("@ask", System.Data.DbType.String).Value = ask;
										cmd.Parameters.Add("@lastmx", System.Data.DbType.String).Value = askmx;
										cmd.Parameters.Add("@dailyvol", System.Data.DbType.String).Value = bidmx;
										cmd.ExecuteNonQuery();
									}
								}
								// SELECT * copies columns by position, so tmp and ticks must keep
								// the same column order.
								using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("INSERT INTO main.ticks SELECT * from tmpdb.tmp", Connection)) {
									cmd.ExecuteNonQuery();
								}
								tr.Commit();
							}
							catch (Exception ex) {
								tr.Rollback();
								zalneBex.Logger.DFIQFeed.Error(ex);
							}
						}
					}
				}
			}
		}
		
		// DateTime.MinValue when nothing is stored
		DateTime GetLastUpdate()
		{
			DateTime daa = DateTime.MinValue;

			// max() returns a single row, so the loop assigns at most once.
			using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("SELECT max(date) FROM ticks", Connection)) {
				using (System.Data.Common.DbDataReader reader = cmd.ExecuteReader()) {
					while (reader.Read())
						daa = reader.GetDateTime(0);
					reader.Close();
				}
			}
			return daa;
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadBlock<T0>(T0 stream, byte[] buffer, int offset, int count, char key1, char key2) where T0 : Stream
		{
			// May return fewer bytes than count, and returns 0 at the end of the stream.
			return stream.Read(buffer, offset, count);
		}

		[System.Security.SecuritySafeCritical]
		internal static Encoding GetEncoding(int key1, int key2)
		{
			// With ASCII, bytes above 127 decode to '?'.
			return Encoding.ASCII;
		}

		[System.Security.SecuritySafeCritical]
		internal static void DisposeComponent<T0>(T0 component, char key1, int key2) where T0 : Component
		{
			component.Dispose();
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatString<T0, T1>(T0 format, T1 arg, short key1, short key2) where T0 : class
		{
			// The format is cast to string, so a non-string argument throws InvalidCastException.
			return string.Format((string)(object)format, arg);
		}
	}
	#endregion
}

/*
 * Loads a tab-separated text file into the SQLite database behind Connection and reads a date back
 * from it. ImportFile runs one command, inserts each data row with up to eight string parameters,
 * then runs one more command, all in a single transaction. ReadLatestDate reads the first row of a
 * query and returns its second column. The static constructor and ResolveAssembly are the type's
 * assembly-resolution hooks.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Security;
using zalneBex;

namespace App.Feed
{
	internal sealed partial class ChartDataCache : IDisposable
	{
		private void ImportFile(string path)
		{
			// A closed or missing connection, or a missing file, makes the import return silently
			// with nothing changed.
			if (Connection == null || Connection.State != ConnectionState.Open)
			{
				return;
			}
			if (!File.Exists(path))
			{
				return;
			}
			char[] separator = new char[] { '\t' };
			// FileShare.ReadWrite lets the file be opened while another process still has it open
			// for writing.
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				using (BufferedStream bufferedStream = new BufferedStream(stream))
				{
					using (StreamReader textReader = new StreamReader(bufferedStream))
					{
						using (SQLiteTransaction transaction = Connection.BeginTransaction())
						{
							// This command runs before the try block, so an exception it throws
							// reaches the caller and is not logged.
							using (SQLiteCommand clearCommand = new SQLiteCommand(GridSymbolWindow.DecodeString(747021691, 2, 13), Connection))
							{
								clearCommand.ExecuteNonQuery();
							}
							try
							{
								using (SQLiteCommand insertCommand = new SQLiteCommand(GridSymbolWindow.DecodeString(747021719, 6, 5), Connection))
								{
									// The first line read is treated as a header and skipped, even
									// if it holds data.
									bool isHeader = true;
									string line;
									while ((line = textReader.ReadLine()) != null)
									{
										if (isHeader)
										{
											isHeader = false;
											continue;
										}
										string[] fields = line.Split(separator, StringSplitOptions.None);
										// Rows with fewer than five tab-separated fields are
										// skipped without error.
										if (fields.Length < 5)
										{
											continue;
										}
										// The same command is reused for every row, so the
										// previous row's parameters must be removed first.
										insertCommand.Parameters.Clear();
										insertCommand.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747021807, 3, 0), DbType.String) { Value = fields[0] });
										insertCommand.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747021843, 5, 8), DbType.String) { Value = fields[1] });
										insertCommand.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747021828, 1, 3), DbType.String) { Value = fields[2] });
										insertCommand.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747021881, 8, 9), DbType.String) { Value = fields[3] });
										insertCommand.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747021860, 5, 2), DbType.String) { Value = fields[4] });
										// Fields six to eight are optional and become NULL when
										// absent; a six-field row binds fields[5] and leaves the
										// other two NULL.
										object sixth = DBNull.Value;
										object seventh = DBNull.Value;
										object eighth = DBNull.Value;
										if (fields.Length > 5)
										{
											sixth = fields[5];
										}
										if (fields.Length > 6)
										{
											seventh = fields[6];
										}
										if (fields.Length > 7)
										{
											eighth = fields[7];
										}
										insertCommand.Parameters.Add(new SQLiteParameter(IQFeed.Resources.IQFeed.GetString(557962266, 2, null, 15), DbType.String) { Value = sixth });
										insertCommand.Parameters.Add(new SQLiteParameter(IQFeed.Resources.IQFeed.GetString(557962341, 4, path, 9), DbType.String) { Value = seventh });
										insertCommand.Parameters.Add(new SQLiteParameter(IQFeed.Resources.IQFeed.GetString(557962357, 6, null, 11), DbType.String) { Value = eighth });
										insertCommand.ExecuteNonQuery();
									}
								}
								using (SQLiteCommand finishCommand = new SQLiteCommand(IQFeed.Resources.IQFeed.GetString(557962364, 6, null, 4), Connection))
								{
									finishCommand.ExecuteNonQuery();
								}
								// The commit comes after the final command, so the inserts and
								// that command are kept or undone together.
								transaction.Commit();
							}
							catch (Exception ex)
							{
								// On any failure the whole import is undone and the exception is
								// logged rather than rethrown.
								transaction.Rollback();
								Logger.DFIQFeed.Error(ex);
							}
						}
					}
				}
			}
		}

		private DateTime ReadLatestDate()
		{
			// DateTime.MinValue is returned when the query yields no rows.
			DateTime result = DateTime.MinValue;
			using (SQLiteCommand command = new SQLiteCommand(GridSymbolWindow.DecodeString(747021911, 6, 5), Connection))
			{
				using (SQLiteDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						// Only the first row is read, and the value comes from column index 1, not
						// 0.
						result = reader.GetDateTime(1);
					}
					reader.Close();
				}
			}
			return result;
		}

		[SecuritySafeCritical]
		static ChartDataCache()
		{
			MessageHub.RegisterResourceResolver();
		}

		internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			return (Assembly)LoadResourceAssembly(typeof(ResourceAssemblyMarker), args, 2, '6', "5261e6c3-4137-44a5-bf93-81b7cc31c1d3", 202, 5831);
		}
	}
}

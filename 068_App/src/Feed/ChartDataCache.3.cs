/*
 * Handles text lines from a feed connection and sends text commands back to it. ProcessCommand
 * splits each line into fields and routes it by its first field. Records for the active key or the
 * session's request key become parameterized SQLite commands that are queued on commandQueue.
 * Lines keyed to pending bar, symbol-selection or option-chain requests are parsed into buffers
 * held in dictionaries. When a line carries the completion marker, the pending request is removed
 * from its dictionaries and its event is raised with the collected data. SendMessage ASCII-encodes
 * a line and writes it to the client socket.
 */
namespace App.Feed {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SQLite;
	using System.Net.Sockets;
	using System.Text;
	using DataFeed;

	internal sealed partial class ChartDataCache : IDisposable {

		/// <summary>
		/// isComplete is reset first so that an empty line reports not complete. The caller reads
		/// the flag through ref.
		/// </summary>
		private void ProcessCommand(string line, ref bool isComplete) {
			isComplete = false;
			if (string.IsNullOrEmpty(line)) {
				return;
			}
			// Completion is detected on the raw line before splitting, so each branch below can
			// finish its request on the same line that carries the marker.
			isComplete = line.Contains(IQFeed.Resources.IQFeed.DecodeString(557961289, 0, line, 12));
			try {
				string[] fields = line.Split(IQFeed.IQFeed.FieldSeparators, StringSplitOptions.None);
				if (fields.Length < 1) {
					return;
				}

				// A line may match more than one key check below, and each matching branch runs
				// unless an earlier one returns. The length check makes sure fields[1] and
				// fields[2] exist.
				if (fields[0].Equals(activeKey.Value) && fields.Length >= 3) {
					// A matching second field marks an error reply for this key, which is logged
					// and dropped.
					if (fields[1].Equals(IQFeed.Resources.IQFeed.DecodeString(557961298, 4, line, 3))) {
						SymbolFeedHandler.LogFormatted<object, zalneBex.Logger, string>(MessageHub.ResolveLogger(930, 938), IQFeed.Resources.IQFeed.DecodeString(557961305, 3, null, 6), line, 'Ρ', 968);
						return;
					}
					if (line.Contains(IQFeed.Resources.IQFeed.DecodeString(557961294, 7, line, 12))) {
						return;
					}
					// The command is not run here; it is queued for later execution against
					// Connection.
					SQLiteCommand insert = new SQLiteCommand(GridSymbolWindow.DecodeString(747020542, 2, 15), Connection);
					object exchange = DBNull.Value;
					object listedMarket = DBNull.Value;
					object description = DBNull.Value;
					int id = 0;
					string symbol = string.Empty;
					// A non-numeric id or listed market drops the whole record without logging.
					// Optional columns stay DBNull when the line is short, so a three-field line
					// stores only id and symbol.
					try {
						id = int.Parse(fields[1]);
						symbol = fields[2];
						if (fields.Length > 3) {
							exchange = fields[3];
						}
						if (fields.Length > 4) {
							listedMarket = int.Parse(fields[4]);
						}
						if (fields.Length > 5) {
							description = fields[5];
						}
					} catch {
						return;
					}
					insert.Parameters.Add(new SQLiteParameter(IQFeed.Resources.IQFeed.DecodeString(557961394, 2, line, 4), DbType.Int32) { Value = id });
					insert.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747020612, 0, 0), DbType.String) { Value = symbol });
					insert.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747020658, 3, 13), DbType.String) { Value = exchange });
					insert.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747020668, 1, 15), DbType.Int32) { Value = listedMarket });
					insert.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747020651, 3, 11), DbType.String) { Value = description });
					commandQueue.Enqueue(insert);
				}

				if (fields[0].Equals(session.RequestKey.Value) && fields.Length >= 3) {
					if (fields[1].Equals(IQFeed.Resources.IQFeed.DecodeString(557961310, 8, null, 7))) {
						SymbolFeedHandler.LogFormatted<object, zalneBex.Logger, string>(MessageHub.ResolveLogger(817, 825), IQFeed.Resources.IQFeed.DecodeString(557961403, 1, line, 3), line, '\u0380', 1001);
						return;
					}
					// On this path the completion line itself holds no record, so nothing is
					// queued for it.
					if (isComplete) {
						return;
					}
					SQLiteCommand lookup = new SQLiteCommand(IQFeed.Resources.IQFeed.DecodeString(557961373, 8, line, 0), Connection);
					int code = 0;
					string name = string.Empty;
					object detail = DBNull.Value;
					try {
						code = int.Parse(fields[1]);
						name = fields[2];
						if (fields.Length > 3) {
							detail = fields[3];
						}
					} catch {
						return;
					}
					lookup.Parameters.Add(new SQLiteParameter(IQFeed.Resources.IQFeed.DecodeString(557961397, 5, line, 2), DbType.Int32) { Value = code });
					lookup.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747020613, 1, 12), DbType.String) { Value = name });
					lookup.Parameters.Add(new SQLiteParameter(GridSymbolWindow.DecodeString(747020659, 2, 2), DbType.String) { Value = detail });
					commandQueue.Enqueue(lookup);
				}

				// For bar requests, the kind stored when the request was registered picks the
				// parser. Records accumulate in place into entry.bars through ref.
				if (cacheKinds.ContainsKey(fields[0])) {
					CacheKind kind;
					cacheKinds.TryGetValue(fields[0], out kind);
					BarBuffer entry;
					if (!entries.TryGetValue(fields[0], out entry)) {
						entry = null;
					}
					if (entry == null) {
						return;
					}
					// On an error reply the third field, if present, is stored in the buffer, and
					// the request stays registered.
					if (fields[1].Equals(IQFeed.Resources.IQFeed.DecodeString(557961300, 2, line, 15))) {
						SymbolFeedHandler.LogFormatted<object, zalneBex.Logger, string>(MessageHub.ResolveLogger(244, 252), GridSymbolWindow.DecodeString(747020696, 2, 2), line, 'Ρ', 968);
						if (fields.Length > 2) {
							entry.SetBuffer(fields[2]);
						}
						return;
					}
					switch (kind) {
						case CacheKind.Values:
							ParseSingleValueBarRecord(fields, ref entry.bars);
							break;
						case CacheKind.Ticks:
						case CacheKind.Intervals:
							ParseExtendedBarRecord(fields, ref entry.bars);
							break;
						case CacheKind.Days:
						case CacheKind.Periods:
							ParseBarRecord(fields, ref entry.bars);
							break;
					}
					// The request is unregistered before pageChanged fires, so any later line for
					// the same key no longer matches this branch.
					if (isComplete) {
						CacheKind removedKind;
						BarBuffer removedEntry;
						cacheKinds.TryRemove(fields[0], out removedKind);
						entries.TryRemove(fields[0], out removedEntry);
						pageChanged?.Invoke(fields[0], entry);
					}
				}

				if (symbolSelections.ContainsKey(fields[0])) {
					if (fields[1].Equals(IQFeed.Resources.IQFeed.DecodeString(557961300, 2, null, 14))) {
						SymbolFeedHandler.LogFormatted<object, zalneBex.Logger, string>(MessageHub.ResolveLogger(804, 812), IQFeed.Resources.IQFeed.DecodeString(557962020, 4, null, 10), line, 'ɻ', 530);
						return;
					}
					List<SymbolSelection> selections;
					if (!symbolSelections.TryGetValue(fields[0], out selections)) {
						selections = null;
					}
					if (selections == null) {
						return;
					}
					FetchSymbolSelections(fields[0], fields, ref selections);
					// Selections are gathered until the completion line, then handed to
					// dataReceived once the key has been removed.
					if (isComplete) {
						List<SymbolSelection> removedSelections;
						symbolSelections.TryRemove(fields[0], out removedSelections);
						dataReceived?.Invoke(fields[0], selections);
					}
				}

				if (optionChains.ContainsKey(fields[0])) {
					if (fields[1] == IQFeed.Resources.IQFeed.DecodeString(557961302, 0, null, 9)) {
						zalneBex.Logger.DFIQFeed.ErrorFormat(IQFeed.Resources.IQFeed.DecodeString(557962042, 7, line, 6), (object) line);
						return;
					}
					OptionChain chain;
					if (!optionChains.TryGetValue(fields[0], out chain)) {
						chain = null;
					}
					if (chain == null) {
						return;
					}
					BuildOptionChain(fields[0], fields, ref chain);
					if (!isComplete) {
						return;
					}
					// selectionFlags decides what follows a complete chain. If the entry is
					// missing or Item2 is true, the request ends and errorRaised gets the chain.
					// Otherwise the chain is passed to RegisterOptionChain with its selection.
					Tuple<SymbolSelection, bool> flag;
					if (!selectionFlags.TryGetValue(fields[0], out flag)) {
						flag = null;
					}
					if (flag == null || flag.Item2) {
						Tuple<SymbolSelection, bool> removedFlag;
						OptionChain removedChain;
						selectionFlags.TryRemove(fields[0], out removedFlag);
						optionChains.TryRemove(fields[0], out removedChain);
						errorRaised?.Invoke(fields[0], chain);
					} else {
						RegisterOptionChain(flag.Item1, fields[0]);
					}
				}
			} catch (Exception ex) {
				// Any failure, including a line too short to have fields[1], is logged here rather
				// than thrown to the caller.
				zalneBex.Logger.DFIQFeed.Error(ex);
			}
		}

		private void SendMessage(string line) {
			if (string.IsNullOrEmpty(line)) {
				return;
			}
			// Only the logged copy has the two substrings removed; the bytes sent are built from
			// the unchanged line.
			QuoteRecord.LogDebug<object, zalneBex.Logger, string>(MessageHub.ResolveLogger(1003, 995), IQFeed.Resources.IQFeed.DecodeString(557962013, 7, line, 8), line.Replace(GridSymbolWindow.DecodeString(747020735, 8, 12), string.Empty).Replace(IQFeed.Resources.IQFeed.DecodeString(557962083, 8, null, 6), string.Empty), 845, 789);
			byte[] data = new byte[line.Length];
			// Encoding.ASCII replaces each non-ASCII character with '?', so command text must be
			// ASCII to arrive intact.
			data = Encoding.ASCII.GetBytes(line);
			int length = data.Length;
			// With no client or no socket, the message is dropped without error.
			if (client != null) {
				if (client.ClientSocket != null) client.ClientSocket.Send(data, length, SocketFlags.None);
			}
		}
	}
}

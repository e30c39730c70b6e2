using zalneBex;
using System;
using System.Data;
using System.Data.SQLite;
using System.Net.Sockets;

namespace App.SymbolSelection
{
    internal sealed partial class FeedSession : IDisposable
    {
        private void ProcessCommand(string message, ref bool read)
        {
            read = false;
            if (string.IsNullOrEmpty(message))
                return;
            read = message.Contains(LoginPanel.LookupCachedString(null, 3, 559566153, null));
            try
            {
                var msg = message.Split(IQFeed.IQFeed.CommaSeparators, StringSplitOptions.None);
                if (msg == null || msg.Length < 1)
                    return;

                if (msg[0] == currentSymbol.Value && msg.Length >= 3)
                {
                    if (msg[1] == LoginPanel.LookupCachedString(null, 8, 559566175, null))
                    {
                        IQFeed.Resources.IQFeed.GetLogger(788, 810).ErrorFormat(LoginPanel.LookupCachedString(null, 2, 559566169, null), message);
                        return;
                    }
                    if (message.Contains(LoginPanel.LookupCachedString(null, 7, 559566157, null)))
                        return;
                    var command = new SQLiteCommand(SelectionWindowHelpers.LookupString(typeof(SubscriptionManager.CountHolder), 0, 1477613780), Connection);
                    object description = DBNull.Value;
                    object groupId = DBNull.Value;
                    object groupName = DBNull.Value;
                    int id = 0;
                    string name = string.Empty;
                    try
                    {
                        id = int.Parse(msg[1]);
                        name = msg[2];
                        if (msg.Length > 3)
                            description = msg[3];
                        if (msg.Length > 4)
                            groupId = int.Parse(msg[4]);
                        if (msg.Length > 5)
                            groupName = msg[5];
                    }
                    catch
                    {
                        return;
                    }
                    command.Parameters.Add(new SQLiteParameter(LoginPanel.LookupCachedString(null, 7, 559566258, null), DbType.Int32) { Value = id });
                    command.Parameters.Add(new SQLiteParameter(SelectionWindowHelpers.LookupString(typeof(StateChangedHandler), 7, 1477613947), DbType.String) { Value = name });
                    command.Parameters.Add(new SQLiteParameter(SelectionWindowHelpers.LookupString(typeof(IQFeed.IQFeed.AllOpenPositionsCompletion), 1, 1477613928), DbType.String) { Value = description });
                    command.Parameters.Add(new SQLiteParameter(SelectionWindowHelpers.LookupString(typeof(SelectionHolder), 2, 1477613911), DbType.Int32) { Value = groupId });
                    command.Parameters.Add(new SQLiteParameter(SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.FeedQueries), 2, 1477613890), DbType.String) { Value = groupName });
                    state.CommandQueue.Enqueue(command);
                }

                if (msg[0] == currentRequest.Value && msg.Length >= 3)
                {
                    if (msg[1] == LoginPanel.LookupCachedString(null, 0, 559566167, null))
                    {
                        IQFeed.Resources.IQFeed.GetLogger(954, 900).ErrorFormat(LoginPanel.LookupCachedString(null, 8, 559566259, null), message);
                        return;
                    }
                    if (read)
                        return;
                    var command = new SQLiteCommand(LoginPanel.LookupCachedString(null, 3, 559566229, null), Connection);
                    int id = 0;
                    string name = string.Empty;
                    object description = DBNull.Value;
                    try
                    {
                        id = int.Parse(msg[1]);
                        name = msg[2];
                        if (msg.Length > 3)
                            description = msg[3];
                    }
                    catch
                    {
                        return;
                    }
                    command.Parameters.Add(new SQLiteParameter(LoginPanel.LookupCachedString(null, 1, 559566260, null), DbType.Int32) { Value = id });
                    command.Parameters.Add(new SQLiteParameter(SelectionWindowHelpers.LookupString(typeof(CacheState), 7, 1477613947), DbType.String) { Value = name });
                    command.Parameters.Add(new SQLiteParameter(SelectionWindowHelpers.LookupString(typeof(SelectionHolder), 1, 1477613928), DbType.String) { Value = description });
                    state.CommandQueue.Enqueue(command);
                }

                if (entries2.ContainsKey(msg[0]))
                {
                    entries2.TryGetValue(msg[0], out var action);
                    entries.TryGetValue(msg[0], out var security);
                    if (security == null)
                        return;
                    if (msg[1] == LoginPanel.LookupCachedString(null, 2, 559566165, null))
                    {
                        IQFeed.Resources.IQFeed.GetLogger(678, 664).ErrorFormat(SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.GridEventForwarder), 8, 1477614010), message);
                    }
                    else
                    {
                        if (msg.Length <= 2)
                            return;
                        switch (action)
                        {
                            case CacheState.Insert:
                                ParseBarRowOf10(msg, ref security.Bars);
                                break;
                            case CacheState.Modify:
                                ParseBarRowOf9(msg, ref security.Bars);
                                break;
                            case CacheState.Snapshot:
                                ParseBarRowOf8(msg, ref security.Bars);
                                break;
                            case CacheState.Finish:
                                security.Title = msg[2];
                                return;
                        }
                    }
                    if (read)
                    {
                        entries2.TryRemove(msg[0], out _);
                        entries.TryRemove(msg[0], out _);
                        stateChanged?.Invoke(msg[0], security);
                    }
                }

                if (symbolSelections.ContainsKey(msg[0]))
                {
                    if (msg[1] == LoginPanel.LookupCachedString(null, 4, 559566163, null))
                    {
                        IQFeed.Resources.IQFeed.GetLogger(132, 186).ErrorFormat(LoginPanel.LookupCachedString(null, 6, 559566371, null), message);
                        return;
                    }
                    symbolSelections.TryGetValue(msg[0], out var symbols);
                    if (symbols == null)
                        return;
                    LoadSymbols(msg[0], msg, ref symbols);
                    if (read)
                    {
                        symbolSelections.TryRemove(msg[0], out _);
                        priceChanged?.Invoke(msg[0], symbols);
                    }
                }

                if (state.OptionChains.ContainsKey(msg[0]))
                {
                    if (msg[1] == LoginPanel.LookupCachedString(null, 6, 559566161, null))
                    {
                        Logger.DFIQFeed.ErrorFormat(LoginPanel.LookupCachedString(null, 4, 559566394, null), message);
                        return;
                    }
                    state.OptionChains.TryGetValue(msg[0], out var optionChain);
                    if (optionChain == null)
                        return;
                    BuildOptionChain(msg[0], msg, ref optionChain);
                    if (!read)
                        return;
                    state.SelectionTuples.TryGetValue(msg[0], out var tuple);
                    if (tuple == null || tuple.Item2)
                    {
                        state.SelectionTuples.TryRemove(msg[0], out _);
                        state.OptionChains.TryRemove(msg[0], out _);
                        errorOccurred?.Invoke(msg[0], optionChain);
                    }
                    else
                    {
                        SetSelectionFlag(tuple.Item1, msg[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIQFeed.Error(ex);
            }
        }

        private void SendPayload(string message)
        {
            if (string.IsNullOrEmpty(message))
                return;
            FeedSocketClient.LogDebug(IQFeed.Resources.IQFeed.GetLogger(630, 584), LoginPanel.LookupCachedString(null, 3, 559566360, null), ReplaceOrJoin(ReplaceOrJoin(message, SelectionWindowHelpers.LookupString(typeof(FeedSession), 3, 1477613996), string.Empty, 481, 498), LoginPanel.LookupCachedString(null, 8, 559566432, null), string.Empty, 255, 236), 18, 1);
            var readBuffer = GetEncoding(292, 294).GetBytes(message);
            var sentBytes = readBuffer.Length;
            if (session == null)
                return;
            if (session.Socket == null)
                return;
            session.Socket.Send(readBuffer, sentBytes, SocketFlags.None);
        }
    }
}

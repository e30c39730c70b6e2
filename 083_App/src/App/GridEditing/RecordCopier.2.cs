/*
 * Copies a security record inside one database transaction on the primary connection, after the
 * user picks a filter and options in a BrokerSelectionForm dialog. It runs a fixed series of
 * commands that create a new row and take its id. Depending on the chosen option flags, it then
 * runs further copy commands and helper methods that consume two id maps built from the source and
 * new ids. Once the commit succeeds, the new record is loaded and returned. The owner control
 * shows a wait cursor for the whole run and gets the default cursor back on every path that sets
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        /// <summary>
        /// Returns null when nothing was attempted: no open primary connection, a null record, an
        /// id below 1, a cancelled dialog, empty filter text or no usable new id. Otherwise it
        /// returns a tuple whose flag tells whether the transaction committed and whose record is
        /// the freshly loaded copy, which can still be null if loading failed.
        /// </summary>
        public static Tuple<bool, SecurityRecord> RunTransaction(SecurityRecord record, Control owner)
        {
            if (AppSettings.ConnectionPrimary == null)
                return null;

            // Only an Open state passes, so a connecting, broken or closed connection is rejected
            // before any dialog is shown.
            if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 842, 853) != ConnectionState.Open)
                return null;

            if (record == null)
                return null;

            // The record's Order serves as the source id that every copy command filters on, so
            // zero or negative values end the call with null.
            int sourceId = record.Order;
            if (sourceId < 1)
                return null;

            string filterText;
            ControlStateHelper options;
            // Filter text and options are read before the using block ends, because the dialog is
            // disposed once that block exits.
            using (var dialog = new BrokerSelectionForm(true))
            {
                if (SymbolManager2.Resources.Forms.FormCategories.ShowFormDialog<Form>(dialog, 994, 927) != DialogResult.OK)
                    return null;

                filterText = dialog.GetFilterText();
                options = dialog.Options as ControlStateHelper;
            }

            // An empty filter stops here, before the transaction is opened or any command runs.
            if (OptionChainForm2.IsEmptyText<string>(filterText, 495, 'Ʃ'))
                return null;

            // A missing or differently typed Options object falls back to a fresh
            // ControlStateHelper, so the flag checks below never dereference null.
            if (options == null)
                options = new ControlStateHelper();

            // These locals live outside the transaction scope so the load step and the returned
            // tuple can use them after the transaction is disposed.
            bool succeeded = false;
            int newId = -1;
            SecurityRecord loaded = null;

            using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                // The wait cursor is set only when an owner is given, and both reset points below
                // check owner for null in the same way.
                if (owner != null)
                    SecurityDetailsPanel.SetControlCursor<Cursor, Control>(owner, MainForm2.GetWaitCursor(759, 752), 429, 'ǧ');

                try
                {
                    // This parameter holds the source id and is added to several of the commands
                    // below, so each of them filters on the same source record.
                    var idParameter = new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681216, 13, 29, 6), MySqlDbType.Int32);
                    ItemGridForm.SetParameterValue<DbParameter, object>(idParameter, sourceId, 938, 985);

                    var userParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219367, 'þ', 2), MySqlDbType.Int32);
                    // The user parameter's value comes from ComputeChecksum and is bound only to
                    // the filter command below.
                    ItemGridForm.SetParameterValue<DbParameter, object>(userParameter, ComboBoxHelpers.ComputeChecksum(860, 892), 569, 586);

                    using (var command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329797165, 'â', 6), AppSettings.ConnectionPrimary))
                    {
                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 985, 989);
                    }

                    using (var command = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(7, 1, null, 62028751), AppSettings.ConnectionPrimary))
                    {
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 218, 242), idParameter, '˜', 674);
                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 604, 600);
                    }

                    // This command binds the user value and the dialog's filter text as parameters
                    // rather than splicing them into the SQL text.
                    using (var command = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681274, 31, 16, 8), AppSettings.ConnectionPrimary))
                    {
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 284, 308), userParameter, 'ȇ', 633);

                        var filterParameter = new MySqlParameter(MainForm2.DecodeString(null, 24, 1025421326, 0), MySqlDbType.String);
                        ItemGridForm.SetParameterValue<DbParameter, object>(filterParameter, filterText, 213, 166);
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 94, 118), filterParameter, 'Ȋ', 628);

                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 753, 757);
                    }

                    using (var command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329798949, '\u0099', 7), AppSettings.ConnectionPrimary))
                    {
                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 420, 416);
                        // newId is set from what GetLastInsertedId returns for this command, and
                        // every later step keys the copy on it.
                        newId = (int)SymbolManager2.Resources.Forms.FormMarkets.GetLastInsertedId<MySqlCommand>(command, 226, 155);
                    }

                    using (var command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329798808, '¢', 2), AppSettings.ConnectionPrimary))
                    {
                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 323, 327);
                    }

                    // When no id of 1 or more was obtained, the transaction is ended early. The
                    // return leaves through the using block, which disposes the transaction, and
                    // skips the later finally, so the cursor has to be reset here.
                    if (newId < 1)
                    {
                        BrokerEditForm.CommitOrRollback<POTransaction>(transaction, 'Ξ', 904);
                        if (owner != null)
                            owner.Cursor = Cursors.Default;
                        return null;
                    }

                    // The format text receives the checksum value and the new id as strings, while
                    // the source id is still passed as a parameter.
                    string copyFormat = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217873, '7', 0);
                    using (var command = new MySqlCommand(FileBrowserForm.FormatText<object, object, string>(copyFormat, ComboBoxHelpers.ComputeChecksum(743, 711).ToString(), newId.ToString(), 'ǲ', 429), AppSettings.ConnectionPrimary))
                    {
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 832, 872), idParameter, 'ê', 148);
                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 711, 707);
                    }

                    using (var command = new MySqlCommand(MainForm2.DecodeString(null, 7, 1025421329, 7), AppSettings.ConnectionPrimary))
                    {
                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 306, 310);
                    }

                    // Both maps are built before the option blocks that consume them; the as-cast
                    // yields null if the returned object is not a Dictionary<int, int>.
                    var recordMap = CopyRecords(sourceId, newId) as Dictionary<int, int>;

                    using (var command = new MySqlCommand(MainForm2.DecodeString(null, 24, 1025421788, 7), AppSettings.ConnectionPrimary))
                    {
                        SecurityGridPanel.ExecuteCommand<DbCommand>(command, 268, 264);
                    }

                    var idMap = CopyRecordsWithIdMap(sourceId, newId) as Dictionary<int, int>;

                    // Each option block follows one pattern: five text pieces are joined with the
                    // new id as the fourth piece (for newId 42, the text "42"), the source id is
                    // bound as a parameter, and the command runs inside the same transaction.
                    if (options.EnableLayout)
                    {
                        string[] parts = new string[]
                        {
                            ComboBoxHelpers.GetCachedString('v', 7, 1185774005, null),
                            ComboBoxHelpers.ComputeChecksum(408, 440).ToString(),
                            DataFeedForm.DecodeString(0, 8L, 1083100930),
                            newId.ToString(),
                            SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681155, 2, 30, 6)
                        };
                        using (var command = new MySqlCommand(SecurityDetailsPanel.ConcatStrings(parts, 282, 273), AppSettings.ConnectionPrimary))
                        {
                            DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 499, 475), idParameter, 'Ł', 319);
                            SecurityGridPanel.ExecuteCommand<DbCommand>(command, 671, 667);
                        }
                    }

                    if (options.EnableRender)
                    {
                        string[] parts = new string[]
                        {
                            ComboBoxHelpers.GetCachedString('\u001D', 1, 1185774028, null),
                            ComboBoxHelpers.ComputeChecksum(96, 64).ToString(),
                            DataFeedForm.DecodeString(0, 8L, 1083100930),
                            newId.ToString(),
                            SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681378, 0, 27, 8)
                        };
                        using (var command = new MySqlCommand(SecurityDetailsPanel.ConcatStrings(parts, 585, 578), AppSettings.ConnectionPrimary))
                        {
                            DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 355, 331), idParameter, 'ϳ', 909);
                            SecurityGridPanel.ExecuteCommand<DbCommand>(command, 357, 353);
                        }

                        // These helpers run only after this block's command and receive the maps
                        // built earlier, so they see rows already copied within the open
                        // transaction.
                        InsertRemappedRecords(recordMap);
                        LoadRecords(idMap);
                    }

                    if (options.EnableHover)
                    {
                        string[] parts = new string[]
                        {
                            ComboBoxHelpers.GetCachedString('ö', 4, 1185773144, null),
                            ComboBoxHelpers.ComputeChecksum(936, 904).ToString(),
                            DataFeedForm.DecodeString(7, 13L, 1083100933),
                            newId.ToString(),
                            SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682017, 22, 30, 2)
                        };
                        using (var command = new MySqlCommand(SecurityDetailsPanel.ConcatStrings(parts, 668, 663), AppSettings.ConnectionPrimary))
                        {
                            DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 981, 1021), idParameter, '͍', 819);
                            SecurityGridPanel.ExecuteCommand<DbCommand>(command, 338, 342);
                        }

                        // Hover uses the same two maps as the render block but passes them to
                        // different helpers.
                        RelinkSecurities(recordMap);
                        SyncPositionIds(idMap);
                    }

                    if (options.EnableFocus)
                    {
                        string[] parts = new string[]
                        {
                            ComboBoxHelpers.GetCachedString('Ç', 0, 1185773287, null),
                            ComboBoxHelpers.ComputeChecksum(694, 662).ToString(),
                            DataFeedForm.DecodeString(1, 6L, 1083100931),
                            newId.ToString(),
                            SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681954, 27, 10, 2)
                        };
                        using (var command = new MySqlCommand(SecurityDetailsPanel.ConcatStrings(parts, 315, 304), AppSettings.ConnectionPrimary))
                        {
                            DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(command, 20, 60), idParameter, 'f', 24);
                            SecurityGridPanel.ExecuteCommand<DbCommand>(command, 479, 475);
                        }

                        // Focus follows the same sequence with its own pair of helpers.
                        RelinkDetails(recordMap);
                        SyncRecords(idMap);
                    }

                    if (options.EnableDrag)
                    {
                        // Unlike the other blocks, this one takes its second piece from
                        // calneVo.UserInfo.SymbolManagerID instead of ComputeChecksum, and it
                        // calls the ADO.NET methods directly.
                        string[] parts = new string[]
                        {
                            ComboBoxHelpers.GetCachedString('Â', 4, 1185773353, null),
                            calneVo.UserInfo.SymbolManagerID.ToString(),
                            DataFeedForm.DecodeString(8, 8L, 1083100938),
                            newId.ToString(),
                            SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682144, 5, 12, 4)
                        };
                        using (var command = new MySqlCommand(string.Concat(parts), AppSettings.ConnectionPrimary))
                        {
                            command.Parameters.Add(idParameter);
                            command.ExecuteNonQuery();
                        }

                        SyncMappedRecords(recordMap);
                        SyncSummaries(idMap);
                    }

                    // These two closing commands run whatever option flags are set, as the last
                    // steps before the commit.
                    using (var command = new MySqlCommand(MainForm2.DecodeString(null, 20, 1025421724, 4), AppSettings.ConnectionPrimary))
                    {
                        command.ExecuteNonQuery();
                    }

                    using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217549, '+', 3), AppSettings.ConnectionPrimary))
                    {
                        command.ExecuteNonQuery();
                    }

                    // succeeded is set only after Commit returns, so an exception thrown by Commit
                    // itself leaves it false.
                    transaction.Commit();
                    succeeded = true;
                }
                catch (Exception ex)
                {
                    // Any failure in the steps above rolls everything back and is logged. newId
                    // may already hold a value, but it is ignored because loading requires
                    // succeeded.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            try
            {
                // Loading happens after the transaction is disposed, so it reads the committed
                // copy; if it throws, the error is logged and loaded stays null while succeeded
                // stays true.
                if (succeeded)
                    loaded = (SecurityRecord)LoadRecord(newId);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // This also restores the cursor after a rolled-back transaction, because the catch
                // above does not rethrow and execution reaches this block.
                if (owner != null)
                    owner.Cursor = Cursors.Default;
            }

            // Callers must tell a null result (not attempted) apart from a tuple carrying false
            // (attempted and rolled back).
            return new Tuple<bool, SecurityRecord>(succeeded, loaded);
        }
    }
}

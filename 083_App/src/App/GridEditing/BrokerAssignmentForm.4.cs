/*
 * Writes the form's broker assignment data to MySQL through commands on
 * AppSettings.ConnectionPrimary, with command text and parameter names obtained from helper calls.
 * ExecuteInsertAndStoreId sends an Int32 from ComputeChecksum, ownerId, the selected market and
 * futures, the joined item texts and the broker combo value, then keeps the new row id through
 * SetFilterIndex. ExecuteInsertBatch sends the same form values but reads its first parameter from
 * GetFilterIndex. InsertHashSetValues runs one prepared command for every id loaded for ownerId.
 * Each method disposes its command in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
    internal sealed partial class BrokerAssignmentForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void ExecuteInsertAndStoreId()
        {
            // None of these methods opens the connection, and ExecuteNonQuery fails unless the
            // connection is already open.
            MySqlCommand command = new MySqlCommand(DataManagerExt.ResolveText(3, 2, null, 62028405), AppSettings.ConnectionPrimary);
            try
            {
                MySqlParameterCollection parameters = command.Parameters;
                MySqlParameter item = new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '\u009F', 4), MySqlDbType.Int32);
                // This value comes from fixed arguments, not from form state, so it does not
                // depend on what the user selected.
                item.Value = ComboBoxHelpers.ComputeChecksum(502, 470);
                parameters.Add(item);

                MySqlParameter ownerParameter = new MySqlParameter(DataFeedForm.DecodeString(8, 6L, 1083098789), MySqlDbType.Int32);
                ownerParameter.Value = ownerId;
                command.Parameters.Add(ownerParameter);

                MySqlParameter marketParameter = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329798111, 'ô', 5), MySqlDbType.String);
                marketParameter.Value = GetSelectedMarket();
                command.Parameters.Add(marketParameter);

                MySqlParameter futuresParameter = new MySqlParameter(DataFeedForm.DecodeString(2, 7L, 1083097264), MySqlDbType.String);
                futuresParameter.Value = GetSelectedFutures();
                command.Parameters.Add(futuresParameter);

                MySqlParameter textParameter = new MySqlParameter(ComboBoxHelpers.GetCachedString('4', 2, 1185773607, null), MySqlDbType.MediumText);
                textParameter.Value = JoinItemTexts();
                command.Parameters.Add(textParameter);

                MySqlParameter brokerParameter = new MySqlParameter(MainForm2.DecodeString(null, 2, 1025423540, 5), MySqlDbType.Int32);
                brokerParameter.Value = ComboBoxHelpers.GetSelectedValue(brokerComboBox);
                command.Parameters.Add(brokerParameter);

                command.ExecuteNonQuery();
                // LastInsertedId is a long. The unchecked cast keeps only its low 32 bits, so ids
                // above int.MaxValue would not round-trip.
                SetFilterIndex((int)command.LastInsertedId);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        private void ExecuteInsertBatch()
        {
            // The parameters mirror ExecuteInsertAndStoreId, except that a single index parameter
            // replaces the checksum and owner parameters.
            MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(0, 8L, 1083097097), AppSettings.ConnectionPrimary);
            try
            {
                MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(3, 13L, 1083098743), MySqlDbType.Int32);
                // Reads the index that SetFilterIndex stored, so the value depends on an earlier
                // ExecuteInsertAndStoreId call.
                idParameter.Value = GetFilterIndex();
                command.Parameters.Add(idParameter);

                MySqlParameter marketParameter = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329798109, '&', 7), MySqlDbType.String);
                marketParameter.Value = GetSelectedMarket();
                command.Parameters.Add(marketParameter);

                MySqlParameter futuresParameter = new MySqlParameter(DataFeedForm.DecodeString(8, 13L, 1083097274), MySqlDbType.String);
                futuresParameter.Value = GetSelectedFutures();
                command.Parameters.Add(futuresParameter);

                MySqlParameter textParameter = new MySqlParameter(ComboBoxHelpers.GetCachedString('ð', 3, 1185773606, null), MySqlDbType.MediumText);
                textParameter.Value = JoinItemTexts();
                command.Parameters.Add(textParameter);

                MySqlParameter brokerParameter = new MySqlParameter(MainForm2.DecodeString(null, 20, 1025423539, 2), MySqlDbType.Int32);
                brokerParameter.Value = ComboBoxHelpers.GetSelectedValue(brokerComboBox);
                command.Parameters.Add(brokerParameter);

                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        private void InsertHashSetValues()
        {
            HashSet<int> ids = ColumnGridPanel.LoadExistingIds(ownerId);
            // A null or empty set returns before any command is built, so nothing reaches the
            // database.
            if (ids == null || ids.Count < 1)
                return;

            MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('ù', 4, 1185775194, null), AppSettings.ConnectionPrimary);
            try
            {
                // This parameter is added after the constant ones, and its Value is set once per
                // id inside the loop.
                MySqlParameter idParameter = new MySqlParameter(MainForm2.DecodeString(null, 4, 1025423367, 5), MySqlDbType.Int32);

                MySqlParameter firstTextParameter = new MySqlParameter(ComboBoxHelpers.GetCachedString('ã', 5, 1185775340, null), MySqlDbType.String);
                // Both text values are fixed and identical for every row written.
                firstTextParameter.Value = FormWizardCommissioni.DecodeString(235219291, '5', 5);
                command.Parameters.Add(firstTextParameter);

                MySqlParameter secondTextParameter = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796019, 'P', 1), MySqlDbType.String);
                secondTextParameter.Value = FormWizardCommissioni.DecodeString(235220491, 'â', 3);
                command.Parameters.Add(secondTextParameter);

                MySqlParameter timestampParameter = new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796029, '\u0018', 2), MySqlDbType.DateTime);
                // The timestamp is computed once before the loop, so every row gets the same
                // value.
                timestampParameter.Value = ItemGridForm.GetUtcTimestamp(851, 'ͺ');
                command.Parameters.Add(timestampParameter);

                command.Parameters.Add(idParameter);

                // Each id costs one round-trip. The shown code opens no transaction, so if a call
                // throws, the rows already written stay and the exception propagates after
                // disposal.
                foreach (int current in ids)
                {
                    idParameter.Value = current;
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                // Runs even when ExecuteNonQuery throws, so the command is always released.
                if (command != null)
                    command.Dispose();
            }
        }
    }
}

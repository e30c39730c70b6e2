/*
 * Saves the form's entry. The save takes one of two paths, and both need a broker id of 1 or more
 * and an open Connection2. For a new record it checks the name and gathers the optional text
 * fields. Inside one POTransaction it either inserts the entry through InsertOrder or saves the
 * details of an entry inserted earlier, then runs InsertSelectedIds. After the commit it adds the
 * grid entry, processes tick files and closes with OK. For an existing record it runs two
 * parameterized commands in a transaction, only when the selected status differs from
 * expectedStatus, and then closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal sealed partial class OptionChainForm2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void SaveOrder(object sender, EventArgs e)
        {
            // Without a broker id of 1 or more the save ends silently and the dialog stays open,
            // on both paths.
            if (this.brokerId < 1)
            {
                return;
            }
            // Every command below runs directly on Connection2, so a null or not-open connection
            // ends the save with no message.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (!this.securityDetails.IsExistingRecord)
            {
                // Only the new-record path checks the name; when it is empty the box gets focus
                // back and nothing is written.
                if (string.IsNullOrEmpty(this.nameTextBox.Text))
                {
                    this.nameTextBox.Focus();
                    return;
                }
                // Empty text boxes leave these as null, so the parameters get null values instead
                // of empty strings.
                object symbol = null;
                object code = null;
                object description = null;
                if (!string.IsNullOrEmpty(this.securityDetails.SymbolTextBox.Text))
                {
                    symbol = this.securityDetails.SymbolTextBox.Text;
                }
                if (!string.IsNullOrEmpty(this.codeTextBox.Text))
                {
                    code = this.codeTextBox.Text;
                }
                if (!string.IsNullOrEmpty(this.securityDetails.DescriptionTextBox.Text))
                {
                    description = this.securityDetails.DescriptionTextBox.Text;
                }
                // flag becomes true only after Commit, so a throw anywhere in the try skips the
                // grid entry, the tick files and closing the form.
                bool flag = false;
                // The value from before this attempt serves two ends: it tells, after the commit,
                // whether this save did the insert, and it is what a failed attempt puts back.
                int previousProgressValue = this.ProgressValue;
                POTransaction potransaction = new POTransaction(ConnectionHolder.Connection2);
                try
                {
                    // ProgressValue holds the id of a saved row. When it is 1 or more, the entry
                    // exists, so only its details are saved.
                    if (this.ProgressValue >= 1)
                    {
                        this.SaveSecurityDetails(symbol, code, description);
                    }
                    else
                    {
                        // InsertOrder sets ProgressValue to the new row id. InsertSelectedIds that
                        // follows and AddOptionEntry after the commit depend on that id, so the
                        // insert has to run first.
                        this.InsertOrder(symbol, code, description);
                    }
                    // InsertSelectedIds runs after either branch and shares their transaction, so
                    // it commits or rolls back together with the insert or detail save.
                    this.InsertSelectedIds();
                    potransaction.Commit();
                    flag = true;
                }
                catch (Exception ex)
                {
                    // ProgressValue is restored after the rollback, so a retry after a failed
                    // insert inserts again.
                    potransaction.Rollback();
                    this.ProgressValue = previousProgressValue;
                    Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveError(), ex.ExtendedMessage(-1)), true, null);
                }
                finally
                {
                    // Disposal runs on both outcomes, after Commit or after Rollback.
                    if (potransaction != null)
                    {
                        ((IDisposable)potransaction).Dispose();
                    }
                }
                if (!flag)
                {
                    return;
                }
                // The grid entry is added only when this save did the insert. For example, with
                // ProgressValue at 0 before the save, InsertOrder sets it to 42 and AddOptionEntry
                // gets 42. A later save that starts at 42 adds no second entry.
                if (previousProgressValue < 1)
                {
                    BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.IB, this.brokerId, this.ProgressValue);
                }
                // Tick files are handled after the commit and outside the transaction, so nothing
                // here can roll back the saved row.
                this.ProcessSelectedTickFiles();
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            // The existing-record path needs a selected value of 1 or more; otherwise the save
            // ends and the dialog stays open.
            int status = ComboBoxHelper.GetSelectedValue(this.securityDetails.StatusComboBox);
            if (status < 1)
            {
                return;
            }
            // When the selected status equals expectedStatus, nothing is written and the form
            // closes with OK.
            if (status != this.expectedStatus)
            {
                bool flag2 = false;
                POTransaction potransaction2 = new POTransaction(ConnectionHolder.Connection2);
                try
                {
                    // Both commands share one transaction. The first takes the broker id and user
                    // id, and the second also takes the new status. If either one throws, neither
                    // is kept.
                    using (MySqlCommand mySqlCommand = new MySqlCommand(LegendForm.DecodeString(174626417, 5, null), ConnectionHolder.Connection2))
                    {
                        mySqlCommand.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(12, 5, typeof(BrokerRecord), 1009689091), MySqlDbType.Int32)
                        {
                            Value = this.brokerId
                        });
                        mySqlCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625495, 3, null), MySqlDbType.Int32)
                        {
                            Value = UserInfo.SymbolManagerID
                        });
                        mySqlCommand.ExecuteNonQuery();
                    }
                    using (MySqlCommand mySqlCommand2 = new MySqlCommand(FormSectors.DecodeString(6, null, typeof(LegendLoader.GridButtonEditor), 1750129597), ConnectionHolder.Connection2))
                    {
                        mySqlCommand2.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(10, 7, typeof(ComboCellEditor.ComboItemCache), 1009689089), MySqlDbType.Int32)
                        {
                            Value = this.brokerId
                        });
                        mySqlCommand2.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32)
                        {
                            Value = UserInfo.SymbolManagerID
                        });
                        mySqlCommand2.Parameters.Add(new MySqlParameter(CommissionForm.DecodeString(20, '\u000F', 659077030, 6), MySqlDbType.Int32)
                        {
                            Value = status
                        });
                        mySqlCommand2.ExecuteNonQuery();
                    }
                    // flag2 is set only after Commit, so after a failure the error is shown and
                    // the dialog stays open.
                    potransaction2.Commit();
                    flag2 = true;
                }
                catch (Exception ex2)
                {
                    potransaction2.Rollback();
                    Logger.SymbolManager.Error(ex2);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveError(), ex2.ExtendedMessage(-1)), true, null);
                }
                finally
                {
                    if (potransaction2 != null)
                    {
                        ((IDisposable)potransaction2).Dispose();
                    }
                }
                if (!flag2)
                {
                    return;
                }
            }
            // Reached either when the status is unchanged or after its change was committed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InsertOrder(object symbol, object code, object description)
        {
            // A quantity or price that IsValidValue rejects is stored as 1, so a rejected quantity
            // goes in as 1.0.
            double quantity = this.securityDetails.QuantityInput.Value;
            double price = this.priceInput.Value;
            if (!SymbolManager2.Forms.FormLegend.IsValidValue(quantity))
            {
                quantity = 1d;
            }
            if (!SymbolManager2.Forms.FormLegend.IsValidValue(price))
            {
                price = 1d;
            }
            // No transaction is opened here; SaveOrder calls this method inside its POTransaction,
            // which commits or rolls back the insert.
            using (MySqlCommand mySqlCommand = new MySqlCommand(PurchaseOrderPanel.ReadTableString(4, 2, typeof(SymbolSelectionForm.ExpirySortCache), 1009690412), ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32)
                {
                    Value = UserInfo.SymbolManagerID
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(4, 6, typeof(OrderParameters), 1009689088), MySqlDbType.Int32)
                {
                    Value = this.brokerId
                });
                // Unlike symbol, code and description, the name is passed as the raw text and is
                // never null; SaveOrder has already refused an empty name.
                mySqlCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeStringAlt(4L, 31, 1, 1476781016), MySqlDbType.String)
                {
                    Value = this.nameTextBox.Text
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(9, 6, typeof(OptionsPanel), 1009689064), MySqlDbType.String)
                {
                    Value = symbol
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeStringAlt(15L, 22, 6, 1476780613), MySqlDbType.String)
                {
                    Value = code
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(4, 0, typeof(LegendLoader.ChartLayoutData), 1009689082), MySqlDbType.Double)
                {
                    Value = quantity
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(CommissionForm.DecodeString(28, '\u0016', 659076676, 8), MySqlDbType.String)
                {
                    Value = description
                });
                mySqlCommand.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(1, 509996538, null), MySqlDbType.Double)
                {
                    Value = price
                });
                // The status comes straight from the combo box, with no check here on its range.
                mySqlCommand.Parameters.Add(new MySqlParameter(CommissionForm.DecodeString(23, 'D', 659077025, 1), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelper.GetSelectedValue(this.securityDetails.StatusComboBox)
                });
                // The market is stored as SelectedIndex, a zero-based position, so it is -1 when
                // nothing is selected.
                mySqlCommand.Parameters.Add(new MySqlParameter(FormSectors.DecodeString(0, null, typeof(FlagHelper), 1750129464), MySqlDbType.Int32)
                {
                    Value = this.marketComboBox.SelectedIndex
                });
                // The check box state is stored as 1 for checked and 0 for unchecked.
                mySqlCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174626762, 5, null), MySqlDbType.Int32)
                {
                    Value = this.securityDetails.ActiveCheckBox.Checked ? 1 : 0
                });
                mySqlCommand.ExecuteNonQuery();
                // Setting ProgressValue marks the entry as inserted for SaveOrder, which restores
                // the old value if the transaction rolls back.
                this.ProgressValue = (int)mySqlCommand.LastInsertedId;
            }
        }
    }
}

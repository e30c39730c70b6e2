using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace ComboEditing
{
    sealed partial class ColumnMappingWizard : DevComponents.DotNetBar.Metro.MetroForm
    {
        const int MaxOffsetSeconds = 50400;

        void LoadGridRows()
        {
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            
            dataGrid.PrimaryGrid.BeginDataUpdate();
            dataGrid.PrimaryGrid.Rows.Clear();
            
            if (CurrentRecordId > 0)
                using (var sqlCommand = new MySql.Data.MySqlClient.MySqlCommand(
                            "SELECT * FROM `special_conditions` " +
                            "WHERE `id_broker` = ?id ORDER BY 1", ConnectionHolder.Connection))
                {
                    sqlCommand.Parameters.Add("?id", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = CurrentRecordId;
                    
                    using (var dataReader = sqlCommand.ExecuteReader())
                        while (dataReader.Read())
                        {
                            var values = new object[dataReader.FieldCount];
                            values[0] = GetNameById(dataReader.GetInt32(0));
                            values[1] = dataReader.GetString(1);
                            values[2] = GetNameById(dataReader.GetInt32(2));
                            values[3] = dataReader.GetTimeSpan(3);
                            dataGrid.PrimaryGrid.Rows.Add(new GridRow(values));
                        }
                }
            dataGrid.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>Populate the bindings.</summary>
        void PopulateTimeZones()
        {
            optionsPanel.TimeZones.Clear();
            
            foreach (var item in TimeZoneInfo.GetSystemTimeZones())
                optionsPanel.TimeZones.Add(item.Id, item.DisplayName);
            
            optionsPanel.TimeZoneCombo.DataSource = new BindingSource(optionsPanel.TimeZones, null);
            optionsPanel.TimeZoneCombo.DisplayMember = "Value";
            optionsPanel.TimeZoneCombo.ValueMember = "Key";
        }

        string GetNameById(int item)
        {
            foreach (var pair in optionsPanel.NamesById)
                if (pair.Key == item)
                    return pair.Value;
            
            return string.Empty;
        }

        int GetIdByName(string item)
        {
            foreach (var pair in optionsPanel.NamesById)
                if (pair.Value == item)
                    return pair.Key;
            
            return -1;
        }

        string GetSelectedKey()
        {
            if (optionsPanel.TimeZoneCombo.SelectedItem == null)
                return BrokerCostForm.DecodeString(4, 11L, 1351614187);

            var item = (KeyValuePair<string, string>)optionsPanel.TimeZoneCombo.SelectedItem;
            return item.Key;
        }

        static int ParseTimeZoneOffset(string item)
        {
            TimeZoneInfo o = null;
            try { o = TimeZoneInfo.FindSystemTimeZoneById(item); }
            catch { o = null; }
            
            int code;
            
            if (o is TimeZoneInfo)
                code = (int)o.BaseUtcOffset.TotalSeconds;
            else
                return 0;
            
            if (code < -MaxOffsetSeconds)
                code = -MaxOffsetSeconds;
            else if (code > MaxOffsetSeconds)
                code = MaxOffsetSeconds;
            
            return code;
        }
        
        /// <summary>Select the TimeZone with the given key</summary>
        void SelectComboItemByKey(string item)
        {
            foreach (KeyValuePair<string, string> pair in optionsPanel.TimeZoneCombo.Items)
                if (pair.Key == item)
                {
                    optionsPanel.TimeZoneCombo.SelectedItem = pair;
                    return;
                }
        }
        
        void HandleFinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ( TrySavePurchaseOrders() == true )
                {
                
                    ConnectionHolder.DataChanged = true;
                    DialogResult = DialogResult.OK;
                    Close();
                }
        }
    }
}

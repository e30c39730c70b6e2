using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using beeUI;
using zalneBex;

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        public static void LoadFilterItems(GridFilterBeginEditEventArgs m, bool live)
        {
            // Cancel starts as true so each early return below rejects the filter edit; it is
            // cleared only once the combo box is filled and sized.
            m.Cancel = true;
            if (global::ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (global::ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if ((object)m == null)
            {
                return;
            }
            if (m.GridColumn == null)
            {
                return;
            }
            if (m.FilterPanel == null)
            {
                return;
            }
            if (m.GridColumn.EditControl == null)
            {
                return;
            }
            GridComboBoxExEditControl comboBox = m.GridColumn.EditControl as GridComboBoxExEditControl;
            if (comboBox == null)
            {
                return;
            }
            // A font is read only when the returned style is a FilterColumnHeaderVisualStyle;
            // otherwise LoadFontMetrics receives null.
            object style = SymbolManager2.Forms.FrmConnectDataFeed.ႰႨ<FilterPanel>(m.FilterPanel, '"', 'P');
            Font font = null;
            if (style is FilterColumnHeaderVisualStyle)
            {
                font = ((FilterColumnHeaderVisualStyle)style).Font;
            }
            // If the result is not a ComboItemCache, or its Items is null, the method returns
            // before touching the combo box, so the previous items stay.
            ComboItemCache cache = LoadFontMetrics(font, live) as ComboItemCache;
            if (cache == null)
            {
                return;
            }
            if (cache.Items == null)
            {
                return;
            }
            // Clearing first keeps items from being duplicated when the filter editor opens again
            // for the same column.
            comboBox.Items.Clear();
            comboBox.StretchBehavior = StretchBehavior.Both;
            foreach (ComboItem item in cache.Items)
            {
                comboBox.Items.Add(item);
            }
            FilterColumnHeaderVisualStyle headerStyle = style as FilterColumnHeaderVisualStyle;
            if (headerStyle != null)
            {
                // BackColor is copied only when the header style has a Background; the text colour
                // is copied whenever the style is present.
                if (headerStyle.Background != null)
                {
                    comboBox.BackColor = headerStyle.Background.Color1;
                }
                comboBox.ForeColor = headerStyle.TextColor;
            }
            // Auto-sizing is switched off so it cannot override the fixed width; cache.ItemIndex
            // sets the column width, minimum width, box width and drop-down width alike, so an
            // ItemIndex of 120 gives 120 for all four.
            m.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridColumn.Width = cache.ItemIndex;
            m.GridColumn.MinimumWidth = cache.ItemIndex;
            m.GridColumn.InvalidateLayout();
            comboBox.Width = cache.ItemIndex;
            comboBox.DropDownWidth = cache.ItemIndex;
            m.Cancel = false;
        }

        /// <summary>
        /// Every exit path leaves the edit cancelled, because Cancel is set to true first and only
        /// cleared after the database update commits; mit is appended straight into the SQL text,
        /// kin and the selected item's value go in as Int32 parameters, and my receives the stored
        /// numeric value.
        /// </summary>
        public static void CommitComboEdit2(GridEditEventArgs m, string mit, int kin, GridCell my)
        {
            m.Cancel = true;
            if (global::ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (global::ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if ((object)m == null)
            {
                return;
            }
            if (m.GridCell == null)
            {
                return;
            }
            if (SymbolManager2.Resources.NewSecurities.Common.Ⴈ<GridCell>(m.GridCell, 969, 977) == null)
            {
                return;
            }
            if (m.GridCell.GridColumn == null)
            {
                return;
            }
            if (m.GridPanel == null)
            {
                return;
            }
            if (m.EditControl == null)
            {
                return;
            }
            // mit is concatenated into the query text rather than passed as a parameter, so it
            // must contain only letters, digits, underscores, dots and backticks; a value such as
            // "a b" is rejected because of the space.
            if (string.IsNullOrEmpty(mit) || !Regex.IsMatch(mit, "^[A-Za-z0-9_.`]+$"))
            {
                return;
            }
            if (kin <= 0)
            {
                return;
            }
            if (my == null)
            {
                return;
            }
            GridComboBoxExEditControl comboBox = m.EditControl as GridComboBoxExEditControl;
            if (comboBox == null)
            {
                return;
            }
            ComboItem item = comboBox.SelectedItem as ComboItem;
            if (item == null)
            {
                return;
            }
            // The unboxing cast succeeds only if Value holds an int; a long or string value
            // throws, and the edit is cancelled with nothing written.
            int num = -1;
            try
            {
                num = (int)item.Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }
            // The command runs inside this transaction; on any exception it is rolled back, the
            // error is logged and the edit is cancelled, leaving both cells unchanged.
            using (POTransaction transaction = new POTransaction(global::ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter managerParameter = null;
                    string query = BrokersForm.DecodeLookupString(6, 509997833, null) + mit;
                    // The flag chooses between two query suffixes; only the second adds an Int32
                    // parameter filled from GetManagerId.
                    if (global::FeatureFlags.ႷႳ(602, 610))
                    {
                        query = query + FormSectors.Ⴗ(6, null, typeof(BrokerRecord), 1750124425);
                    }
                    else
                    {
                        query = query + CommissionForm.ႷႨ(8, '\u0095', 659074164, 4);
                        managerParameter = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
                        managerParameter.Value = CommissionEditor.GetManagerId(845, 807);
                    }
                    using (MySqlCommand mySqlCommand = new MySqlCommand(query, global::ConnectionHolder.Connection2))
                    {
                        if (managerParameter != null)
                        {
                            mySqlCommand.Parameters.Add(managerParameter);
                        }
                        // The selected item's id and kin are bound as Int32 parameters instead of
                        // being spliced into the text.
                        mySqlCommand.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(4, 510000207, mit), MySqlDbType.Int32)
                        {
                            Value = num
                        });
                        mySqlCommand.Parameters.Add(new MySqlParameter(FormSectors.Ⴗ(2, null, typeof(CommissionEditor), 1750130642), MySqlDbType.Int32)
                        {
                            Value = kin
                        });
                        mySqlCommand.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    m.Cancel = true;
                    return;
                }
            }
            // The cells change only after a successful commit: my takes the numeric id, while the
            // edited cell shows the item's display text.
            my.Value = num;
            m.GridCell.Value = item.Text;
            m.Cancel = false;
            // Setting AutoSizeMode to None and then restoring the saved mode makes the column
            // measure itself again for the new text, and the grid is then redrawn if it is
            // attached.
            ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            m.GridCell.SuperGrid?.Update();
        }
    }
}

/*
 * Loads commission rows for one integer index from the broker_commissions table into a wizard
 * form, and sets the wizard's colors from the current style. The constructor sets up the grid
 * options and event handlers, then picks the wizard's back, header and footer colors and
 * contrasting text colors by luminance. LoadRows needs AppSettings.ConnectionPrimary to exist and
 * be open. It first counts the matching rows where override is 0, then branches on that count.
 * With no rows it clears the grid; with one row it fills single-value controls; with two or more
 * it fills the grid with every matching row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
    internal sealed partial class DataFeedWizardForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Is -1 after construction and is set by LoadRows only once the connection check passes;
        /// each query binds this value as its parameter.
        /// </summary>
        public int ActiveIndex;

        private IContainer components;
        private Wizard mainWizard;
        private WizardPage connectionPage;
        private beeDoubleInput amountInput;
        private Label titleLabel;
        private Label descriptionLabel;
        private WizardPage gridPage;
        private TextBoxX valueTextBox;
        private Label footerLabel;
        private WizardPage summaryPage;
        private beeSuperGrid dataGrid;
        private PanelEx leftPanel;
        private beeTableLayoutPanel buttonTable;
        private CheckBoxX enableCheckBox;
        private PanelEx rightPanel;
        private PanelEx headerPanel;
        private beeTableLayoutPanel footerTable;
        /// <summary>
        /// Is built here rather than by the designer; the constructor uses its MainLayout and
        /// EnabledCheck, and LoadRows uses EnabledCheck.
        /// </summary>
        private OrderEntryPanel.PanelControls dataSource;

        public DataFeedWizardForm()
        {
            dataSource = new OrderEntryPanel.PanelControls();
            InitializeComponent();

            // The icon comes from the Resources folder under the application base directory; if
            // the file is absent the form keeps its default icon.
            string icon_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "lotus.ico");
            
            if (File.Exists(icon_path))
            {
                Icon = new Icon(icon_path);
            }

            // Marks that no index has been loaded yet.
            ActiveIndex = -1;
            
            dataGrid.Font = Font;
            
            dataGrid.PrimaryGrid.MultiSelect = false;
            // Selection works per cell rather than per row; the following assignment leaves
            // multi-select switched on.
            dataGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            dataGrid.PrimaryGrid.MultiSelect = true;
            dataGrid.PrimaryGrid.AllowRowResize = false;
            dataGrid.PrimaryGrid.UseAlternateRowStyle = true;
            dataGrid.PrimaryGrid.ShowRowGridIndex = true;
            dataGrid.PrimaryGrid.UseAlternateRowStyle = true;

            // These handlers are attached once, so they serve every edit and formatted display in
            // the primary grid.
            dataGrid.BeginEdit += ConfigureDoubleEditor;
            dataGrid.EndEdit += CommitDoubleEdit;
            dataGrid.GetCellFormattedValue += FormatDoubleCell;
            
            // tune interface

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            // Canvas luminance decides text contrast: above 127 gives black text, and 127 or below
            // gives white. For example, 200 gives black and 40 gives white.
            int accent = parameters.CanvasColor.Luminance();

            parameters = StyleManager.MetroColorGeneratorParameters;
            mainWizard.BackColor = parameters.CanvasColor;

            mainWizard.ForeColor = accent > 127? Color.Black : Color.White;

            // A dark canvas (127 or below) gets a lighter header and a light canvas gets a darker
            // one, so the header stands out from the body. The header text color is then chosen
            // from the header's own luminance.
            mainWizard.HeaderStyle.BackColor = accent <= 127? StyleManager.MetroColorGeneratorParameters.CanvasColor.Lighten() : StyleManager.MetroColorGeneratorParameters.CanvasColor.Darken();
            int lum_back = mainWizard.HeaderStyle.BackColor.Luminance();
            
            mainWizard.HeaderStyle.TextColor  = lum_back > 127 ? Color.Black : Color.White;

            // The footer copies the header's colors so both bars match.
            mainWizard.FooterStyle.BackColor = mainWizard.HeaderStyle.BackColor;
            mainWizard.FooterStyle.TextColor = mainWizard.HeaderStyle.TextColor;

            // Transparent backgrounds let the wizard's canvas color show through these layouts.
            dataSource.MainLayout.BackColor = Color.Transparent;
            footerTable.BackColor = Color.Transparent;
            buttonTable.BackColor = Color.Transparent;

            dataSource.EnabledCheck.CheckedChanged += WireEnableCheckBox;
            
            enableCheckBox.CheckedChanged += SyncCheckBoxState;
        }
        
        /// <summary>
        /// Returns early, with nothing changed, when the connection is null or not open. Otherwise
        /// it stores the index and branches on the matching row count: 0 clears the grid, 1 fills
        /// amountInput, and 2 or more fills valueTextBox and the grid.
        /// </summary>
        public void LoadRows(int index_value)
        {
            if (AppSettings.ConnectionPrimary == null)
                return;
            
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;
            
            // ActiveIndex changes only after the connection check, so a failed check leaves the
            // previous index in place.
            ActiveIndex = index_value;

            int count = 0;

            #region Get rows

            // Counts only non-override rows for this index, and that count picks the branch below.
            MySqlCommand command = new MySqlCommand(
                                                    "SELECT Count(*) as `count` FROM broker_commissions WHERE broker_id=@index and override=0",
                                                    AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter parameter = new MySqlParameter("@index", MySqlDbType.Int32);
                parameter.Value = ActiveIndex;
                command.Parameters.Add(parameter);
                
                // The reader is disposed in the inner finally even if reading throws, and the
                // command is disposed in the outer finally.
                var dr = command.ExecuteReader();

                try
                {
                    if (dr.Read())
                    {
                        // The count is parsed from the text of the first column; if no row is read
                        // it stays 0.
                        count = int.Parse(dr.GetValue(0).ToString());
                    }

                    dr.Close();
                }
                finally
                {
                    if (dr != null)
                    {
                        ((IDisposable)dr).Dispose();
                    }
                }
            }
            finally
            {
                if (command != null)
                {
                    ((IDisposable)command).Dispose();
                }
            }

            #endregion

            // No matching rows: the grid is emptied, and the amount, text and checkbox controls
            // keep whatever they held before.
            if (count < 1)
            {
                dataGrid.PrimaryGrid.Rows.Clear();
                return;
            }

            // Exactly one row: the single-value path checks EnabledCheck, loads one double and
            // leaves the grid empty.
            if (count < 2)
            {
                dataSource.EnabledCheck.Checked = true;

                MySqlCommand commandSingle = new MySqlCommand("", AppSettings.ConnectionPrimary);

                try
                {
                    MySqlParameter parameter = new MySqlParameter("@index", MySqlDbType.Int32);
                    parameter.Value = ActiveIndex;
                    commandSingle.Parameters.Add(parameter);

                    var dr = commandSingle.ExecuteReader();

                    try
                    {
                        if (dr.Read())
                        {
                            // Column 0 is read as a double; if the reader returns no row,
                            // amountInput keeps its old value.
                            amountInput.Value = dr.GetDouble(0);
                        }

                        dr.Close();
                    }
                    finally
                    {
                        if (dr != null) ((IDisposable)dr).Dispose();
                    }
                }
                finally
                {
                    if (commandSingle != null)
                    {
                        ((IDisposable)commandSingle).Dispose();
                    }
                }

                dataGrid.PrimaryGrid.Rows.Clear();
                return;
            }

            // Two or more rows: the multi-row path checks enableCheckBox before loading text and
            // grid rows.
            enableCheckBox.Checked = true;

            MySqlCommand commandText = new MySqlCommand("", AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameter parameter = new MySqlParameter("", MySqlDbType.Int32);
                parameter.Value = ActiveIndex;
                commandText.Parameters.Add(parameter);

                var dr = commandText.ExecuteReader();

                try
                {
                    if (dr.Read())
                    {
                        // Column 0 is read as a string; if the reader returns no row, valueTextBox
                        // keeps its text.
                        valueTextBox.Text = dr.GetString(0);
                    }

                    dr.Close();
                }
                finally
                {
                    if (dr != null) ((IDisposable)dr).Dispose();
                }
            }
            finally
            {
                if (commandText != null)
                {
                    ((IDisposable)commandText).Dispose();
                }
            }

            // Clearing and refilling happen between BeginDataUpdate and EndDataUpdate so the grid
            // applies the batch as one update.
            dataGrid.PrimaryGrid.BeginDataUpdate();
            dataGrid.PrimaryGrid.Rows.Clear();

            #region Get Commissions

            // Selects 17 columns in a fixed order. ifnull supplies defaults: id -1, min_comm 0 and
            // max_comm 100. Rows are sorted by commType, then from_date, then to_date.
            MySqlCommand command2 = new MySqlCommand(@"SELECT ifnull(id, -1) AS id, orderClass, commType, from_date, to_date, basecomm, n2_comm2, comm2_start_from, n3_comm3, comm3_start_from, broker_id, account_id, wash, override, flag_by_day, ifnull(min_comm,0) AS min_comm, ifnull(max_comm, 100) AS max_comm from broker_commissions where broker_id=@broker_id and override=0 order by commType, from_date, to_date", AppSettings.ConnectionPrimary);

            try
            {
                MySqlParameterCollection parameters = command2.Parameters;
                MySqlParameter           parameter  = new MySqlParameter("@broker_id", MySqlDbType.Int32);
                
                parameter.Value = ActiveIndex;
                
                parameters.Add(parameter);
                
                var dr = command2.ExecuteReader();

                try
                {
                    while (dr.Read())
                    {
                        // A new array sized to FieldCount (17 for this query) holds one row's
                        // values, and each value becomes a grid cell in the same column order.
                        object[] values = new object[dr.FieldCount];

                        dr.GetValues(values);
                        
                        GridRow row = new GridRow(values);
                        
                        dataGrid.PrimaryGrid.Rows.Add(row);
                    }
                    
                    dr.Close();
                }
                finally
                {
                    if (dr != null) ((IDisposable)dr).Dispose();
                }
            }
            finally
            {
                if (command2 != null)
                {
                    ((IDisposable)command2).Dispose();
                }
            }

            #endregion

            // Closes the batch update opened before the grid was cleared.
            dataGrid.PrimaryGrid.EndDataUpdate();
        }
    }
}

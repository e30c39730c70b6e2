/*
 * Edits a named schedule record through a three-page wizard: a name, a system time zone, and a
 * grid of rows, each holding an open day, open time, close day and close time. The caller sets
 * currentId, which is positive for an existing record and -1 after construction for a new one, and
 * then calls LoadData. LoadData fills the time zone combo and then either reads the stored record
 * and its rows or clears the form. Finish runs SaveSchedule in one transaction: it writes the
 * header, deletes the stored rows, re-inserts every complete grid row, and on success closes with
 * OK. The grid edit handlers convert between day names shown in cells and the day indexes stored
 * in the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;

namespace App.Forms;

/// <summary>
/// The public surface is the constructor, currentId and LoadData. The dialog result becomes OK only
/// after a save that commits.
/// </summary>
internal sealed class DataFeedWizardForm : MetroForm
{
    /// <summary>
    /// Maps keys 0 to 6 to localized day names. Grid cells hold the names, while the database holds
    /// the keys, so GetDayName and GetDayIndex translate between the two.
    /// </summary>
    private Dictionary<int, string> dayNames;

    /// <summary>
    /// A value of zero or less means a new record. A positive value selects the record to read and
    /// update. SaveSchedule overwrites it with the inserted id, so a second save after a successful
    /// insert updates that record instead of inserting again.
    /// </summary>
    public int currentId;

    private Wizard wizard;

    private System.Windows.Forms.Label timeZoneLabel;

    private TextBoxX nameTextBox;

    private System.Windows.Forms.Label nameLabel;

    private WizardPage gridPage;

    private System.Windows.Forms.Label infoLabel;

    private GridColumn openTimeColumn;

    private GridColumn closeTimeColumn;

    private PanelEx detailsPanel;

    private beeTableLayoutPanel detailsLayout;

    private PanelEx summaryPanel;

    /// <summary>
    /// Holds the time zone combo, the grid, the two day columns, two of the wizard pages and the
    /// time zone dictionary the combo is bound to.
    /// </summary>
    private SymbolOptionsForm.WizardControls controls;

    public DataFeedWizardForm()
    {
        InitializeComponent();
        // The icon is loaded only when the file exists, so a missing file leaves the form's
        // default icon.
        string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OptionsPanel.LookupText(3L, 224314721, null, 5), DataFeedForm2.DecodeText(21, 1071696219, 6));
        if (File.Exists(iconPath))
        {
            Icon = new Icon(iconPath);
        }
        DateTimeFormatInfo dateFormat = DateTimeFormatInfo.GetInstance(CultureInfo.CurrentUICulture);
        // Starting at -1 makes a form that is never given an id save as a new record.
        currentId = -1;
        controls.pendingValues = new Dictionary<string, string>();
        dayNames = new Dictionary<int, string>();
        // DayNames is ordered Sunday first like DayOfWeek, so key 1 is Monday's name in the UI
        // culture and key 6 is Saturday's.
        for (int i = 0; i < dateFormat.DayNames.Length; i++)
        {
            dayNames.Add(i, dateFormat.DayNames[i]);
        }
        // Right-aligns both labels on x = 69. For example, a label 50 pixels wide gets Left = 19.
        nameLabel.Left = 69 - nameLabel.Width;
        timeZoneLabel.Left = 69 - timeZoneLabel.Width;
        controls.gridControl.Font = Font;
        // These settings run after InitializeComponent, so they override the read-only,
        // non-editable grid set there. The insert row lets the user append schedule rows.
        GridPanel panel = controls.gridControl.PrimaryGrid;
        panel.AutoGenerateColumns = false;
        panel.SelectionGranularity = SelectionGranularity.Cell;
        panel.AllowEdit = true;
        panel.ReadOnly = false;
        panel.AllowRowDelete = true;
        panel.AllowRowInsert = true;
        panel.ShowInsertRow = true;
        controls.gridControl.BeginEdit += new EventHandler<GridEditEventArgs>(OnGridBeginEdit);
        controls.gridControl.EndEdit += new EventHandler<GridEditEventArgs>(OnGridEndEdit);
        controls.gridControl.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(OnGridGetCellFormattedValue);
        MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
        // The canvas luminance picks contrasting text: above 127 gives black, otherwise white. A
        // light canvas with luminance 200 gets black wizard text and a darkened header.
        int num = metroColorGeneratorParameters.CanvasColor.Luminance();
        metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
        wizard.BackColor = metroColorGeneratorParameters.CanvasColor;
        wizard.ForeColor = ((num > 127) ? System.Drawing.Color.Black : System.Drawing.Color.White);
        ElementStyle headerStyle = wizard.HeaderStyle;
        System.Drawing.Color color;
        if (num <= 127)
        {
            metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            color = metroColorGeneratorParameters.CanvasColor.Lighten(double.NaN);
        }
        else
        {
            metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            color = metroColorGeneratorParameters.CanvasColor.Darken(double.NaN);
        }
        headerStyle.BackColor = color;
        // The luminance is measured again on the adjusted header color, so header text contrasts
        // with the header itself rather than with the canvas. The footer then copies the header
        // colors.
        num = wizard.HeaderStyle.BackColor.Luminance();
        wizard.HeaderStyle.TextColor = ((num > 127) ? System.Drawing.Color.Black : System.Drawing.Color.White);
        wizard.FooterStyle.BackColor = wizard.HeaderStyle.BackColor;
        wizard.FooterStyle.TextColor = wizard.HeaderStyle.TextColor;
        controls.filterCombo.BackColor = base.BackColor;
        controls.filterCombo.ForeColor = base.ForeColor;
    }

    public void LoadData()
    {
        // Requires an open connection. Otherwise nothing is loaded, not even the time zone list.
        if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
        {
            return;
        }
        // This must run before any SelectTimeZone call, because selection searches the combo's
        // bound items.
        FillTimeZones();
        if (currentId > 0)
        {
            string text = string.Empty;
            string text2 = string.Empty;
            // Reads column 0 as the name and column 1 as the time zone id for currentId. When no
            // row matches, both stay empty and SelectTimeZone finds nothing, so the combo keeps
            // its current selection.
            using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961377374, null, 3, 14L), ConnectionHolder.cn))
            {
                command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 4L, '~'), MySqlDbType.Int32)
                {
                    Value = currentId
                });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        text = reader.GetString(0);
                        text2 = reader.GetString(1);
                    }
                    reader.Close();
                }
            }
            nameTextBox.Text = text;
            SelectTimeZone(text2);
            LoadGrid();
        }
        else
        {
            // For a new record the name is cleared, a looked-up default zone is selected, and the
            // grid is emptied.
            nameTextBox.Text = string.Empty;
            SelectTimeZone(OptionsPanel.LookupText(8L, 224317924, null, 0));
            GridPanel panel = controls.gridControl.PrimaryGrid;
            panel.BeginDataUpdate();
            panel.Rows.Clear();
            panel.EndDataUpdate();
        }
    }

    /// <summary>
    /// Returns true only after Commit. It returns false without a message when the connection is
    /// closed or the insert yields no positive id. It also returns false after an exception, which
    /// is rolled back, logged and shown to the user.
    /// </summary>
    private bool SaveSchedule()
    {
        if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
        {
            return false;
        }
        using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
        {
            try
            {
                // The zone id and offset are computed once, so the update and insert paths send
                // the same values.
                string timeZoneId = GetSelectedTimeZoneId();
                int utcOffset = GetUtcOffsetSeconds(timeZoneId);
                if (currentId > 0)
                {
                    // IsGlobalMode chooses between two update commands. The other variant sends an
                    // extra leading Int32 parameter taken from DataGridForm.ComputeCode. The
                    // delete below makes the same split.
                    if (SymbolManager2.Resources.Forms.FormLegend.IsGlobalMode('ǘ', 451))
                    {
                        using (MySqlCommand updateCommand = new MySqlCommand(SymbolComboHelper.DecryptString(1814566230, 4, 4L, 'þ'), ConnectionHolder.cn))
                        {
                            updateCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 1, 9L, '¦'), MySqlDbType.Int32) { Value = currentId });
                            updateCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961375546, null, 7, 14L), MySqlDbType.String) { Value = nameTextBox.Text });
                            updateCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961373622, null, 1, 14L), MySqlDbType.String) { Value = timeZoneId });
                            updateCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814567590, 2, 8L, 'w'), MySqlDbType.Int32) { Value = utcOffset });
                            updateCommand.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (MySqlCommand updateCommand = new MySqlCommand(StringDecoder.Decode('y', 14, 1455501868, 2), ConnectionHolder.cn))
                        {
                            updateCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961373802, null, 3, 4L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('Ȕ', 633) });
                            updateCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 2L, '¬'), MySqlDbType.Int32) { Value = currentId });
                            updateCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961375546, null, 7, 4L), MySqlDbType.String) { Value = nameTextBox.Text });
                            updateCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961373618, null, 5, 5L), MySqlDbType.String) { Value = timeZoneId });
                            updateCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814567584, 4, 14L, '\u0098'), MySqlDbType.Int32) { Value = utcOffset });
                            updateCommand.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    using (MySqlCommand insertCommand = new MySqlCommand(StringDecoder.Decode('4', 2, 1455501960, 8), ConnectionHolder.cn))
                    {
                        insertCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961373803, null, 2, 12L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('\u0007', 106) });
                        insertCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961375550, null, 3, 9L), MySqlDbType.String) { Value = nameTextBox.Text });
                        insertCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961373631, null, 8, 1L), MySqlDbType.String) { Value = timeZoneId });
                        insertCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814567589, 1, 10L, '"'), MySqlDbType.Int32) { Value = utcOffset });
                        insertCommand.ExecuteNonQuery();
                        // LastInsertedId becomes currentId, and the row inserts below key on it. A
                        // non-positive id stops the save before any rows are written.
                        currentId = (int)insertCommand.LastInsertedId;
                    }
                    if (currentId <= 0)
                    {
                        return false;
                    }
                }
                // All stored rows for currentId are deleted before the grid is re-inserted, so the
                // grid fully replaces them. A row removed in the grid is gone after the save.
                if (SymbolManager2.Resources.Forms.FormLegend.IsGlobalMode('ϋ', 976))
                {
                    using (MySqlCommand deleteCommand = new MySqlCommand(StringDecoder.Decode('~', 12, 1455501901, 0), ConnectionHolder.cn))
                    {
                        deleteCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 14L, '\u0010'), MySqlDbType.Int32) { Value = currentId });
                        deleteCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    using (MySqlCommand deleteCommand = new MySqlCommand(DataFeedForm.LookupText(6L, 2, 851691290), ConnectionHolder.cn))
                    {
                        deleteCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 5L, 'Ô'), MySqlDbType.Int32) { Value = currentId });
                        deleteCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961373803, null, 2, 4L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('Ȱ', 605) });
                        deleteCommand.ExecuteNonQuery();
                    }
                }
                GridPanel panel = controls.gridControl.PrimaryGrid;
                // Rows the user marked as deleted are purged first, so the loop below does not
                // save them again.
                panel.PurgeDeletedRows();
                foreach (GridElement element in panel.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                    {
                        continue;
                    }
                    bool hasEmptyCell = false;
                    foreach (GridCell cell in row.Cells)
                    {
                        if (cell != null && cell.Value == null)
                        {
                            hasEmptyCell = true;
                            break;
                        }
                    }
                    if (hasEmptyCell)
                    {
                        // A row with any null cell is skipped, and the rows after it are still
                        // saved. That includes the insert row when it is enumerated with empty
                        // cells.
                        continue;
                    }
                    // Day cells hold names. A name that is not in dayNames maps to -1, and that
                    // row is skipped.
                    int openDay = GetDayIndex(row.Cells[controls.nameColumn].Value.ToString());
                    int closeDay = GetDayIndex(row.Cells[controls.valueColumn].Value.ToString());
                    if (openDay < 0 || closeDay < 0)
                    {
                        continue;
                    }
                    DateTime openTime;
                    DateTime closeTime;
                    // A time cell that does not hold a DateTime fails the cast, and the row is
                    // skipped instead of aborting the whole save.
                    try
                    {
                        openTime = (DateTime)row.Cells[openTimeColumn].Value;
                        closeTime = (DateTime)row.Cells[closeTimeColumn].Value;
                    }
                    catch
                    {
                        continue;
                    }
                    // Each row is inserted with UserInfo.SymbolManagerID, currentId, both day
                    // indexes, and both times formatted as strings. ParseTime reads these strings
                    // back.
                    using (MySqlCommand rowCommand = new MySqlCommand(StringDecoder.Decode('F', 15, 1455504818, 3), ConnectionHolder.cn))
                    {
                        rowCommand.Parameters.Add(new MySqlParameter(StringLookup.Get(961373793, null, 8, 9L), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                        rowCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 7L, 'ç'), MySqlDbType.Int32) { Value = currentId });
                        rowCommand.Parameters.Add(new MySqlParameter(OptionsPanel.LookupText(10L, 224317924, null, 6), MySqlDbType.Int32) { Value = openDay });
                        rowCommand.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(3L, 7, 851691354), MySqlDbType.Int32) { Value = closeDay });
                        rowCommand.Parameters.Add(new MySqlParameter(OptionsPanel.LookupText(7L, 224317938, null, 4), MySqlDbType.String) { Value = openTime.ToString(StringDecoder.Decode('\u000C', 5, 1455504651, 6)) });
                        rowCommand.Parameters.Add(new MySqlParameter(StringDecoder.Decode('\r', 11, 1455504663, 7), MySqlDbType.String) { Value = closeTime.ToString(StringDecoder.Decode('Í', 11, 1455504652, 1)) });
                        rowCommand.ExecuteNonQuery();
                    }
                }
                // Commit happens only after every row insert has succeeded.
                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.GetErrorCaption(), ex.ExtendedMessage(-1), true, null);
                return false;
            }
        }
    }

    /// <summary>
    /// Rebuilds the grid from the stored rows of currentId. It does nothing when the connection is
    /// not open.
    /// </summary>
    private void LoadGrid()
    {
        if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
        {
            return;
        }
        GridPanel panel = controls.gridControl.PrimaryGrid;
        panel.BeginDataUpdate();
        panel.Rows.Clear();
        // A record without an id keeps an empty grid.
        if (currentId <= 0)
        {
            return;
        }
        using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('&', 10, 1455504742, 1), ConnectionHolder.cn))
        {
            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 0L, '\u0018'), MySqlDbType.Int32)
            {
                Value = currentId
            });
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Reader columns 0 to 3 are the open day, open time, close day and close time.
                    // They fill the grid columns in the order they were added: day, time, day,
                    // time. A stored row (1, t1, 5, t2) shows Monday's name, then t1, Friday's
                    // name, then t2.
                    object[] values = new object[reader.FieldCount];
                    values[0] = GetDayName(reader.GetInt32(0));
                    values[1] = ParseTime(reader.GetString(1));
                    values[2] = GetDayName(reader.GetInt32(2));
                    values[3] = ParseTime(reader.GetString(3));
                    panel.Rows.Add(new GridRow(values));
                }
                reader.Close();
            }
        }
        panel.EndDataUpdate();
    }

    private void FillTimeZones()
    {
        // The dictionary is cleared first because Add throws on a duplicate key, which would
        // happen on a second LoadData. Keys are TimeZoneInfo ids and values are display names.
        controls.pendingValues.Clear();
        foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones())
        {
            controls.pendingValues.Add(timeZone.Id, timeZone.DisplayName);
        }
        // Binding through a BindingSource makes each combo item a KeyValuePair<string, string>.
        // GetSelectedTimeZoneId and SelectTimeZone cast to exactly that type.
        controls.filterCombo.DataSource = new BindingSource(controls.pendingValues, null);
        controls.filterCombo.DisplayMember = DataFeedForm.LookupText(0L, 8, 851691355);
        controls.filterCombo.ValueMember = SymbolComboHelper.DecryptString(1814566148, 4, 10L, 'Û');
    }

    private static DateTime ParseTime(string value)
    {
        string[] formats = new string[]
        {
            SymbolComboHelper.DecryptString(1814566200, 2, 9L, 'K'),
            SymbolComboHelper.DecryptString(1814566185, 5, 12L, 'Ç'),
            StringDecoder.Decode('°', 6, 1455504654, 3),
            SymbolComboHelper.DecryptString(1814566358, 7, 15L, 'Ù'),
            SymbolComboHelper.DecryptString(1814566346, 3, 9L, '\u008A'),
            SymbolComboHelper.DecryptString(1814566385, 2, 10L, '~'),
            SymbolComboHelper.DecryptString(1814566374, 6, 8L, '\u0010'),
            SymbolComboHelper.DecryptString(1814566296, 5, 8L, 'Ì')
        };
        // Tries each exact format in order with the culture from DataGridForm.GetCulture, and the
        // first match wins. After that it falls back to a current-culture TryParse.
        for (int i = 0; i < formats.Length; i++)
        {
            DateTime result;
            if (DateTime.TryParseExact(value, formats[i], DataGridForm.GetCulture(419, 497), DateTimeStyles.None, out result))
            {
                return result;
            }
        }
        DateTime parsed;
        if (DateTime.TryParse(value, out parsed))
        {
            return parsed;
        }
        // A value that no format parses shows as the current time instead of throwing.
        return DateTime.Now;
    }

    /// <summary>
    /// Searches dayNames linearly. An index outside 0 to 6 gives an empty name, which GetDayIndex
    /// maps back to -1, so such a row is skipped on the next save.
    /// </summary>
    private string GetDayName(int dayIndex)
    {
        foreach (KeyValuePair<int, string> entry in dayNames)
        {
            if (entry.Key == dayIndex)
            {
                return entry.Value;
            }
        }
        return string.Empty;
    }

    private int GetDayIndex(string dayName)
    {
        foreach (KeyValuePair<int, string> entry in dayNames)
        {
            // string.Equals is ordinal, so a name that differs only in case does not match.
            if (string.Equals(entry.Value, dayName))
            {
                return entry.Key;
            }
        }
        return -1;
    }

    private string GetSelectedTimeZoneId()
    {
        // With nothing selected, a looked-up default id is used.
        if (controls.filterCombo.SelectedItem == null)
        {
            return OptionsPanel.LookupText(15L, 224317923, null, 7);
        }
        return ((KeyValuePair<string, string>)controls.filterCombo.SelectedItem).Key;
    }

    private static int GetUtcOffsetSeconds(string timeZoneId)
    {
        TimeZoneInfo timeZone;
        try
        {
            // FindSystemTimeZoneById throws for an unknown id, and the catch turns that into an
            // offset of 0.
            timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }
        catch
        {
            timeZone = null;
        }
        if (timeZone == null)
        {
            return 0;
        }
        // BaseUtcOffset leaves out daylight saving time. A zone at +5:30 gives 19800 seconds. The
        // result is clamped to ±50400 seconds, which is ±14 hours.
        int result = (int)timeZone.BaseUtcOffset.TotalSeconds;
        if (result < -50400)
        {
            result = -50400;
        }
        if (result > 50400)
        {
            result = 50400;
        }
        return result;
    }

    private void SelectTimeZone(string timeZoneId)
    {
        // Selects the first item whose key matches. With no match, the current selection stays.
        foreach (object item in controls.filterCombo.Items)
        {
            KeyValuePair<string, string> entry = (KeyValuePair<string, string>)item;
            if (string.Equals(entry.Key, timeZoneId))
            {
                controls.filterCombo.SelectedItem = entry;
                return;
            }
        }
    }

    private void OnFinishButtonClick(object sender, CancelEventArgs e)
    {
        // A failed save leaves the wizard open so the user can correct the entries. SaveSchedule
        // has already shown any exception message.
        if (SaveSchedule())
        {
            ConnectionHolder.DataChanged = true;
            DialogResult = DialogResult.OK;
            base.Close();
        }
    }

    private void OnGridBeginEdit(object sender, GridEditEventArgs e)
    {
        if (e == null || e.EditControl == null)
        {
            return;
        }
        // Day columns use a combo editor. It is refilled on every edit with seven items whose text
        // is the day name and whose value is the day index.
        GridComboBoxExEditControl comboEditor = e.EditControl as GridComboBoxExEditControl;
        if (comboEditor != null)
        {
            comboEditor.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEditor.Style = eDotNetBarStyle.StyleManagerControlled;
            comboEditor.ForeColor = ForeColor;
            comboEditor.BackColor = BackColor;
            comboEditor.Items.Clear();
            foreach (KeyValuePair<int, string> entry in dayNames)
            {
                comboEditor.Items.Add(new beeUI.ComboItem(entry.Value, entry.Key));
            }
            if (e.GridCell.Value != null)
            {
                // Maps the cell's current name back to its index and selects the item with that
                // index, so the editor opens on the day already chosen.
                int dayIndex = GetDayIndex(e.GridCell.Value.ToString());
                if (dayIndex >= 0)
                {
                    int selectedIndex = -1;
                    int index = 0;
                    foreach (object item in comboEditor.Items)
                    {
                        beeUI.ComboItem comboItem = item as beeUI.ComboItem;
                        if (comboItem == null)
                        {
                            continue;
                        }
                        if ((int)comboItem.Value == dayIndex)
                        {
                            selectedIndex = index;
                            break;
                        }
                        index++;
                    }
                    if (selectedIndex >= 0 && selectedIndex < comboEditor.Items.Count)
                    {
                        comboEditor.SelectedIndex = selectedIndex;
                    }
                }
            }
        }
        // Time columns use a date-time editor with a custom format.
        GridDateTimeInputEditControl dateEditor = e.EditControl as GridDateTimeInputEditControl;
        if (dateEditor == null)
        {
            return;
        }
        dateEditor.Style = eDotNetBarStyle.StyleManagerControlled;
        dateEditor.ForeColor = ForeColor;
        dateEditor.BackColor = BackColor;
        dateEditor.Format = eDateTimePickerFormat.Custom;
        dateEditor.CustomFormat = SymbolComboHelper.DecryptString(1814566302, 3, 6L, 'Ï');
        if (e.GridCell.Value != null)
        {
            try
            {
                // Seeds the editor from the cell. A value that is not a DateTime leaves the
                // editor's default.
                DateTime value = (DateTime)e.GridCell.Value;
                dateEditor.EditorValue = value;
                dateEditor.Value = value;
            }
            catch
            {
            }
        }
    }

    private void OnGridEndEdit(object sender, GridEditEventArgs e)
    {
        // With no editor value, the cell is left unchanged.
        if (e == null || e.EditControl == null || e.GridCell == null || e.EditControl.EditorValue == null)
        {
            return;
        }
        e.Cancel = false;
        GridComboBoxExEditControl comboEditor = e.EditControl as GridComboBoxExEditControl;
        if (comboEditor != null)
        {
            beeUI.ComboItem selectedItem = comboEditor.SelectedItem as beeUI.ComboItem;
            if (selectedItem == null)
            {
                e.Cancel = true;
                return;
            }
            // Writes back the day name, not the index, so the grid stays in name form. With no
            // selection, the edit is cancelled.
            e.GridCell.Value = selectedItem.Text;
        }
        GridDateTimeInputEditControl dateEditor = e.EditControl as GridDateTimeInputEditControl;
        if (dateEditor != null)
        {
            try
            {
                DateTime value = dateEditor.Value;
                // Stores the picked DateTime. SaveSchedule and the formatter both cast the cell to
                // DateTime.
                e.GridCell.Value = value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }
        }
        e.Cancel = false;
    }

    private void OnGridGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
    {
        if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.Value == null)
        {
            return;
        }
        // Only the two time columns are formatted. A value that is not a DateTime keeps its
        // default text.
        if (e.GridCell.GridColumn == openTimeColumn || e.GridCell.GridColumn == closeTimeColumn)
        {
            try
            {
                DateTime value = (DateTime)e.GridCell.Value;
                e.FormattedValue = value.ToString(SymbolComboHelper.DecryptString(1814566299, 6, 9L, 'R'));
            }
            catch
            {
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the component container before the base form.
        if (disposing && controls.components != null)
        {
            controls.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The pages are added in order: details, grid, then summary. The grid's
    /// columns are added as open day, open time, close day and close time, matching the order
    /// LoadGrid fills and SaveSchedule reads. Finish is wired to OnFinishButtonClick here.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataFeedWizardForm));
        wizard = new Wizard();
        controls.firstPage = new WizardPage();
        detailsPanel = new PanelEx();
        detailsLayout = new beeTableLayoutPanel();
        controls.filterCombo = new ComboBoxEx();
        nameTextBox = new TextBoxX();
        nameLabel = new System.Windows.Forms.Label();
        timeZoneLabel = new System.Windows.Forms.Label();
        gridPage = new WizardPage();
        controls.gridControl = new beeSuperGrid();
        controls.nameColumn = new GridColumn();
        openTimeColumn = new GridColumn();
        controls.valueColumn = new GridColumn();
        closeTimeColumn = new GridColumn();
        controls.secondPage = new WizardPage();
        summaryPanel = new PanelEx();
        controls.tableLayout = new beeTableLayoutPanel();
        infoLabel = new System.Windows.Forms.Label();
        wizard.SuspendLayout();
        controls.firstPage.SuspendLayout();
        detailsPanel.SuspendLayout();
        detailsLayout.SuspendLayout();
        gridPage.SuspendLayout();
        controls.secondPage.SuspendLayout();
        summaryPanel.SuspendLayout();
        controls.tableLayout.SuspendLayout();
        SuspendLayout();
        wizard.BackColor = ColumnGridPanel.ResolveColor('\u0215', '\u0270');
        resources.ApplyResources(wizard, DataFeedForm.LookupText(11L, 5, 851694386));
        wizard.Cursor = Cursors.Default;
        wizard.FinishButtonTabIndex = 3;
        wizard.FooterStyle.BackColor = ColumnGridPanel.ResolveColor('\u0113', '\u0175');
        wizard.FooterStyle.BackColorGradientAngle = 90;
        wizard.FooterStyle.BorderBottomWidth = 1;
        wizard.FooterStyle.BorderColor = ColumnGridPanel.ResolveColor('\u00C7', '\u00A1');
        wizard.FooterStyle.BorderLeftWidth = 1;
        wizard.FooterStyle.BorderRightWidth = 1;
        wizard.FooterStyle.BorderTop = eStyleBorderType.Etched;
        wizard.FooterStyle.BorderTopColor = ColumnGridPanel.ResolveColor('\u039F', '\u03F9');
        wizard.FooterStyle.BorderTopWidth = 1;
        wizard.FooterStyle.CornerType = eCornerType.Square;
        wizard.FooterStyle.TextAlignment = eStyleTextAlignment.Center;
        wizard.FooterStyle.TextColorSchemePart = eColorSchemePart.PanelText;
        wizard.HeaderCaptionFont = new Font(OptionsPanel.LookupText(1L, 224313850, null, 1), 9f, FontStyle.Bold);
        wizard.HeaderDescriptionFont = new Font(OptionsPanel.LookupText(11L, 224313853, null, 6), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        wizard.HeaderDescriptionIndent = 16;
        wizard.HeaderImage = (Image)resources.GetObject(StringLookup.Get(961377442, null, 0, 4L));
        wizard.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        wizard.HeaderStyle.BackColorGradientAngle = 90;
        wizard.HeaderStyle.BorderBottom = eStyleBorderType.Etched;
        wizard.HeaderStyle.BorderBottomWidth = 1;
        wizard.HeaderStyle.BorderColor = ColumnGridPanel.ResolveColor('\u00A0', '\u00C6');
        wizard.HeaderStyle.BorderLeftWidth = 1;
        wizard.HeaderStyle.BorderRightWidth = 1;
        wizard.HeaderStyle.BorderTopWidth = 1;
        wizard.HeaderStyle.CornerType = eCornerType.Square;
        wizard.HeaderStyle.TextAlignment = eStyleTextAlignment.Center;
        wizard.HeaderStyle.TextColorSchemePart = eColorSchemePart.PanelText;
        wizard.HelpButtonVisible = false;
        wizard.LicenseKey = DataFeedForm2.DecodeText(16, 1071697188, 2);
        wizard.Name = DataFeedForm.LookupText(13L, 3, 851694388);
        wizard.WizardPages.AddRange(new WizardPage[] { controls.firstPage, gridPage, controls.secondPage });
        wizard.FinishButtonClick += new CancelEventHandler(OnFinishButtonClick);
        resources.ApplyResources(controls.firstPage, OptionsPanel.LookupText(4L, 224314370, null, 1));
        controls.firstPage.AntiAlias = false;
        controls.firstPage.CanvasColor = System.Drawing.Color.Empty;
        controls.firstPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        controls.firstPage.Controls.Add(detailsPanel);
        controls.firstPage.Name = OptionsPanel.LookupText(12L, 224314369, null, 2);
        controls.firstPage.Style.CornerType = eCornerType.Square;
        controls.firstPage.StyleMouseDown.CornerType = eCornerType.Square;
        controls.firstPage.StyleMouseOver.CornerType = eCornerType.Square;
        detailsPanel.CanvasColor = System.Drawing.Color.Empty;
        detailsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        detailsPanel.Controls.Add(detailsLayout);
        detailsPanel.DisabledBackColor = System.Drawing.Color.Empty;
        resources.ApplyResources(detailsPanel, DataFeedForm.LookupText(12L, 4, 851691291));
        detailsPanel.Name = DataFeedForm.LookupText(8L, 2, 851691293);
        detailsPanel.Style.Alignment = StringAlignment.Center;
        detailsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        detailsPanel.Style.Border = eBorderType.SingleLine;
        detailsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        detailsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        detailsPanel.Style.GradientAngle = 90;
        resources.ApplyResources(detailsLayout, OptionsPanel.LookupText(1L, 224317721, null, 6));
        detailsLayout.Controls.Add(controls.filterCombo, 2, 3);
        detailsLayout.Controls.Add(nameTextBox, 2, 1);
        detailsLayout.Controls.Add(nameLabel, 1, 1);
        detailsLayout.Controls.Add(timeZoneLabel, 1, 3);
        detailsLayout.Name = OptionsPanel.LookupText(10L, 224317720, null, 7);
        controls.filterCombo.DisplayMember = OptionsPanel.LookupText(7L, 224314383, null, 0);
        resources.ApplyResources(controls.filterCombo, StringLookup.Get(961374069, null, 7, 13L));
        controls.filterCombo.DrawMode = DrawMode.OwnerDrawFixed;
        controls.filterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        controls.filterCombo.FormattingEnabled = true;
        controls.filterCombo.Name = StringLookup.Get(961374065, null, 3, 15L);
        controls.filterCombo.Style = eDotNetBarStyle.StyleManagerControlled;
        nameTextBox.Border.Class = DataFeedForm2.DecodeText(21, 1071696306, 7);
        nameTextBox.Border.CornerType = eCornerType.Square;
        resources.ApplyResources(nameTextBox, DataFeedForm2.DecodeText(20, 1071695877, 2));
        nameTextBox.Name = DataFeedForm2.DecodeText(21, 1071695877, 2);
        nameTextBox.PreventEnterBeep = true;
        resources.ApplyResources(nameLabel, SymbolComboHelper.DecryptString(1814564112, 3, 6L, '\u0093'));
        nameLabel.Name = SymbolComboHelper.DecryptString(1814564123, 8, 6L, '\u0081');
        resources.ApplyResources(timeZoneLabel, StringLookup.Get(961374076, null, 2, 8L));
        timeZoneLabel.Name = StringLookup.Get(961374079, null, 1, 11L);
        resources.ApplyResources(gridPage, DataFeedForm.LookupText(8L, 5, 851693688));
        gridPage.AntiAlias = false;
        gridPage.CanvasColor = System.Drawing.Color.Empty;
        gridPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        gridPage.Controls.Add(controls.gridControl);
        gridPage.Name = DataFeedForm.LookupText(9L, 5, 851693688);
        gridPage.Style.CornerType = eCornerType.Square;
        gridPage.StyleMouseDown.CornerType = eCornerType.Square;
        gridPage.StyleMouseOver.CornerType = eCornerType.Square;
        controls.gridControl.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = LinePattern.None;
        controls.gridControl.DefaultVisualStyles.GridPanelStyle.HeaderVLinePattern = LinePattern.None;
        controls.gridControl.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = LinePattern.Dash;
        controls.gridControl.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = LinePattern.None;
        resources.ApplyResources(controls.gridControl, StringLookup.Get(961374131, null, 8, 0L));
        CommissionGridPanel.SetExpandButtonType(controls.gridControl, ExpandButtonType.None, '@', 56);
        controls.gridControl.LicenseKey = DataFeedForm2.DecodeText(2, 1071697186, 4);
        controls.gridControl.Name = StringLookup.Get(961374142, null, 5, 7L);
        controls.gridControl.PrimaryGrid.AllowEdit = false;
        controls.gridControl.PrimaryGrid.AllowRowDelete = true;
        controls.gridControl.PrimaryGrid.AllowRowHeaderResize = true;
        controls.gridControl.PrimaryGrid.AllowRowInsert = true;
        controls.gridControl.PrimaryGrid.AllowRowResize = true;
        controls.gridControl.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
        controls.gridControl.PrimaryGrid.ColumnHeader.RowHeight = 40;
        controls.gridControl.PrimaryGrid.Columns.Add(controls.nameColumn);
        controls.gridControl.PrimaryGrid.Columns.Add(openTimeColumn);
        controls.gridControl.PrimaryGrid.Columns.Add(controls.valueColumn);
        controls.gridControl.PrimaryGrid.Columns.Add(closeTimeColumn);
        controls.gridControl.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
        controls.gridControl.PrimaryGrid.FilterLevel = FilterLevel.None;
        controls.gridControl.PrimaryGrid.GroupByRow.WatermarkText = OptionsPanel.LookupText(8L, 224313648, null, 8);
        controls.gridControl.PrimaryGrid.MultiSelect = false;
        controls.gridControl.PrimaryGrid.ReadOnly = true;
        controls.gridControl.PrimaryGrid.RowHeaderIndexOffset = 1;
        controls.gridControl.PrimaryGrid.RowHeaderWidth = 40;
        controls.gridControl.PrimaryGrid.ShowCheckBox = false;
        controls.gridControl.PrimaryGrid.ShowDropShadow = false;
        controls.gridControl.PrimaryGrid.ShowRowGridIndex = true;
        controls.gridControl.PrimaryGrid.ShowTreeButton = false;
        controls.nameColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
        controls.nameColumn.ColumnSortMode = ColumnSortMode.None;
        controls.nameColumn.EditorType = typeof(GridComboBoxExEditControl);
        resources.ApplyResources(controls.nameColumn, DataFeedForm.LookupText(4L, 0, 851690867));
        controls.nameColumn.MinimumWidth = 100;
        controls.nameColumn.Name = StringDecoder.Decode(';', 13, 1455504567, 7);
        controls.nameColumn.SortIndicator = SortIndicator.None;
        openTimeColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
        openTimeColumn.ColumnSortMode = ColumnSortMode.None;
        openTimeColumn.EditorType = typeof(GridDateTimeInputEditControl);
        resources.ApplyResources(openTimeColumn, SymbolComboHelper.DecryptString(1814563491, 2, 10L, '·'));
        openTimeColumn.MinimumWidth = 100;
        openTimeColumn.Name = OptionsPanel.LookupText(8L, 224317950, null, 5);
        openTimeColumn.SortIndicator = SortIndicator.None;
        controls.valueColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
        controls.valueColumn.ColumnSortMode = ColumnSortMode.None;
        controls.valueColumn.EditorType = typeof(GridComboBoxExEditControl);
        resources.ApplyResources(controls.valueColumn, StringDecoder.Decode('¤', 5, 1455501301, 0));
        controls.valueColumn.MinimumWidth = 100;
        controls.valueColumn.Name = SymbolComboHelper.DecryptString(1814566293, 0, 3L, 'J');
        controls.valueColumn.SortIndicator = SortIndicator.None;
        closeTimeColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
        closeTimeColumn.ColumnSortMode = ColumnSortMode.None;
        closeTimeColumn.EditorType = typeof(GridDateTimeInputEditControl);
        resources.ApplyResources(closeTimeColumn, OptionsPanel.LookupText(3L, 224316721, null, 0));
        closeTimeColumn.MinimumWidth = 100;
        closeTimeColumn.Name = StringDecoder.Decode('>', 7, 1455504521, 7);
        closeTimeColumn.SortIndicator = SortIndicator.None;
        resources.ApplyResources(controls.secondPage, OptionsPanel.LookupText(14L, 224315188, null, 3));
        controls.secondPage.AntiAlias = false;
        controls.secondPage.CanvasColor = System.Drawing.Color.Empty;
        controls.secondPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        controls.secondPage.Controls.Add(summaryPanel);
        controls.secondPage.Name = OptionsPanel.LookupText(3L, 224315189, null, 2);
        controls.secondPage.Style.CornerType = eCornerType.Square;
        controls.secondPage.StyleMouseDown.CornerType = eCornerType.Square;
        controls.secondPage.StyleMouseOver.CornerType = eCornerType.Square;
        summaryPanel.CanvasColor = System.Drawing.Color.Empty;
        summaryPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        summaryPanel.Controls.Add(controls.tableLayout);
        summaryPanel.DisabledBackColor = System.Drawing.Color.Empty;
        resources.ApplyResources(summaryPanel, StringDecoder.Decode('\u0014', 13, 1455498388, 7));
        summaryPanel.Name = StringDecoder.Decode('.', 0, 1455498386, 1);
        summaryPanel.Style.Alignment = StringAlignment.Center;
        summaryPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        summaryPanel.Style.Border = eBorderType.SingleLine;
        summaryPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        summaryPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        summaryPanel.Style.GradientAngle = 90;
        resources.ApplyResources(controls.tableLayout, SymbolComboHelper.DecryptString(1814563863, 7, 12L, 'ë'));
        controls.tableLayout.Controls.Add(infoLabel, 0, 1);
        controls.tableLayout.Name = SymbolComboHelper.DecryptString(1814563859, 3, 4L, '\u001D');
        controls.tableLayout.SetColumnSpan(infoLabel, 2);
        resources.ApplyResources(infoLabel, StringDecoder.Decode('¥', 15, 1455498530, 1));
        infoLabel.Name = StringDecoder.Decode('\u0081', 1, 1455498539, 8);
        base.AutoScaleMode = AutoScaleMode.None;
        resources.ApplyResources(this, StringLookup.Get(961374070, null, 0, 8L));
        base.Controls.Add(wizard);
        DoubleBuffered = true;
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringLookup.Get(961377434, null, 8, 3L);
        base.ShowInTaskbar = false;
        wizard.ResumeLayout(false);
        controls.firstPage.ResumeLayout(false);
        detailsPanel.ResumeLayout(false);
        detailsLayout.ResumeLayout(false);
        detailsLayout.PerformLayout();
        gridPage.ResumeLayout(false);
        controls.secondPage.ResumeLayout(false);
        summaryPanel.ResumeLayout(false);
        controls.tableLayout.ResumeLayout(false);
        base.ResumeLayout(false);
    }

    internal static void SetTooltipText<T0, T1, T2>(T1 toolTip, T0 control, T2 text, char key, short salt) where T0 : Control where T1 : ToolTip where T2 : class
    {
        // Forwards to ToolTip.SetToolTip. A text of type T2 that is not a string throws
        // InvalidCastException at the cast.
        toolTip.SetToolTip(control, (string)(object)text);
    }

    internal static TimeSpan SubtractDates(ref DateTime first, DateTime second, short key, int salt)
    {
        // Returns first minus second without changing first. For example, 10:00 minus 09:30 gives
        // 30 minutes.
        return first.Subtract(second);
    }

    internal static CellVisualStyle GetCellVisualStyle<T0>(T0 cell, StyleType styleType, char key, short salt) where T0 : GridCell
    {
        // Returns null when the cell's effective style is not a CellVisualStyle.
        return cell.GetEffectiveStyle(styleType) as CellVisualStyle;
    }

    internal static void ReleaseLock<T0>(T0 target, char key, int salt)
    {
        // The calling thread must hold the lock on target, or Monitor.Exit throws
        // SynchronizationLockException.
        Monitor.Exit(target);
    }

    internal static DateTimeFormatInfo GetDateTimeFormat<T0>(T0 provider, short key, int salt) where T0 : IFormatProvider
    {
        // GetInstance falls back to the current culture's format when the provider supplies none.
        return DateTimeFormatInfo.GetInstance(provider);
    }
}

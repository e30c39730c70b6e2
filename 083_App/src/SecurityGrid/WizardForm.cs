/*
 * Shows borrow-fee rows joined with security data in a themed wizard form and loads them for one
 * chosen ID. LoadGrid counts the rows of the joined query and branches on that count. No rows
 * clears the grid. One row checks checkBoxSecondary and reads a default fee. Two or more check
 * activeCheckBox, fill the overlay search box and load up to 50 rows into costGrid. The
 * constructor sets the icon, grid options, colours and event handlers, attaching the checkbox
 * handlers last.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid {
  internal sealed partial class WizardForm : MetroForm {
    /// <summary>
    /// Holds -1 after construction and is replaced by LoadGrid; every query in LoadGrid binds this
    /// field as its parameter.
    /// </summary>
    public int SelectedId;

    private DevComponents.DotNetBar.Wizard wizard;
    private System.Windows.Forms.Label captionLabel;
    private System.Windows.Forms.Label infoLabel;
    private DevComponents.DotNetBar.WizardPage dataPage;
    private beeUI.beeDoubleInput amountInput;
    private System.Windows.Forms.Label amountLabel;
    private System.Windows.Forms.Label noteLabel;
    private beeUI.beeSuperGrid costGrid;
    private DevComponents.DotNetBar.SuperGrid.GridColumn firstColumn;
    private DevComponents.DotNetBar.SuperGrid.GridColumn secondColumn;
    private DevComponents.DotNetBar.SuperGrid.GridColumn thirdColumn;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSecondary;
    private DevComponents.DotNetBar.Controls.CheckBoxX activeCheckBox;
    private DevComponents.DotNetBar.PanelEx backgroundPanel;
    private CommissionEditorForm.FormControls overlayPanel;

    #region constructors
    #region GetBorrowFee
    /// <summary>
    /// Returns without touching SelectedId or any control when Connection2 is null or not open.
    /// </summary>
    public void LoadGrid(int m) {
      if (ConnectionHolder.Connection2 == null ||
          ConnectionHolder.Connection2.State != ConnectionState.Open)
        return;

      SelectedId = m;

      // Only three cases of this count matter: zero, exactly one, and two or more.
      int mCount = 0;
      // The CASE puts the row whose ID equals SelectedId first. For example, with IDs 3, 7 and 9
      // and SelectedId 7, the order is 7, 3, 9.
      using (MySqlCommand mDB = new MySqlCommand(
        "SELECT ID, ContractName, ExchangeLabel, CurrencyLabel, ShortFee, TermlessFee " +
        "FROM BankIGBorrowFee " +
        "INNER JOIN MasterSecurities USING(ContractRIC) " +
        "ORDER BY CASE WHEN ID = ? THEN 0 ELSE ID END, ContractName;"
        , ConnectionHolder.Connection2)) {
        mDB.Parameters.Add(new MySqlParameter("@aID", MySqlDbType.Int32) { Value = SelectedId });

        using (MySqlDataReader mRd = mDB.ExecuteReader()) {
          // Each returned row adds one to mCount.
          while (mRd.Read())
            mCount++;
          mRd.Close();
        }
      }

      // With no rows, only the grid is emptied; the checkboxes, amount and search box keep their
      // values.
      if (mCount < 1) {
        costGrid.PrimaryGrid.Rows.Clear();
        return;
      }

      // With exactly one row, the grid is cleared rather than showing that row, and the amount
      // comes from the default fee query.
      if (mCount < 2) {
        checkBoxSecondary.Checked = true;
        using (MySqlCommand mDB = new MySqlCommand("SELECT DefaultShortFee, DefaultTermlessFee FROM BankIGBorrowFee.Default;", ConnectionHolder.Connection2)) {
          mDB.Parameters.Add(new MySqlParameter("@aID", MySqlDbType.Int32) { Value = SelectedId });

          using (MySqlDataReader mRd = mDB.ExecuteReader()) {
            // Only the first column is used; if no row comes back, amountInput keeps its previous
            // value.
            if (mRd.Read())
              amountInput.Value = mRd.GetDouble(0);
            mRd.Close();
          }
        }
        costGrid.PrimaryGrid.Rows.Clear();
        return;
      }

      // Two or more rows reach this point.
      activeCheckBox.Checked = true;
      using (MySqlCommand mDB = new MySqlCommand("SELECT ID, ExchangeLabel, ShortFee, TermlessFee " +
                                                  "FROM BankIGBorrowFee " +
                                                  "INNER JOIN MasterSecurities USING(ContractRIC) " +
                                                  "WHERE ID = ?;", ConnectionHolder.Connection2)) {
        mDB.Parameters.Add(new MySqlParameter("@aID", MySqlDbType.Int32) { Value = SelectedId });

        using (MySqlDataReader mRd = mDB.ExecuteReader()) {
          // If no row matches SelectedId, the search box text is left unchanged.
          if (mRd.Read())
            overlayPanel.SearchBox.Text = mRd.GetString(0);

          mRd.Close();
        }
      }

      // Begin and EndDataUpdate bracket the clear and every add, so the grid is not refreshed per
      // row; EndDataUpdate must be reached for updates to resume.
      costGrid.PrimaryGrid.BeginDataUpdate();
      costGrid.PrimaryGrid.Rows.Clear();

      // The CASE gives the selected row the sort key 0, so with positive IDs it stays inside the
      // 50-row LIMIT. For example, with 60 rows and SelectedId 55, row 55 is shown first, then the
      // 49 lowest other IDs; ties on the key fall back to ContractName.
      using (MySqlCommand mDB = new MySqlCommand(
        "SELECT ContractRIC, ContractName, ExchangeLabel, CurrencyLabel, ShortFee, TermlessFee " +
        "FROM BankIGBorrowFee " +
        "INNER JOIN MasterSecurities USING(ContractRIC) " +
        "ORDER BY CASE WHEN ID = ? THEN 0 ELSE ID END, ContractName LIMIT 50"
        , ConnectionHolder.Connection2)) { mDB.Parameters.Add(new MySqlParameter("@aID", MySqlDbType.Int32) { Value = SelectedId });

        using (MySqlDataReader mRd = mDB.ExecuteReader()) {
          while (mRd.Read()) {
            // Values are copied in SELECT column order, so reordering the SELECT changes which
            // grid cell gets which value.
            object[] mValues = new object[mRd.FieldCount];
            mRd.GetValues(mValues);
            costGrid.PrimaryGrid.Rows.Add(new GridRow(mValues));
          }

          mRd.Close();
        }
      }

      costGrid.PrimaryGrid.EndDataUpdate();
    }
    #endregion

    #region ctor
    public WizardForm() {
      InitializeComponent();

      // The icon path is the base directory followed by two looked-up strings; when no file exists
      // there, the form keeps its default icon.
      string mIcoFilePath = string.Concat(AppDomain.CurrentDomain.BaseDirectory,
                                          FormSectors.Ⴗ(8, null, typeof(LookupEntry), 1750130640),
                                          PurchaseOrderPanel.ReadTableString(10, 5, typeof(CommissionEditorForm), 1009689207));
      if (File.Exists(mIcoFilePath)) Icon = new Icon(mIcoFilePath);

      SelectedId = -1;

      // The grid uses the form's font, and selection works per cell rather than per row.
      costGrid.Font = Font;
      FuturesSymbolEditForm.ConfigureGridPanel<GridPanel>(costGrid.PrimaryGrid, false, 618, 591);
      costGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
      BrokerSymbolForm.ApplyGridOptions<GridPanel>(costGrid.PrimaryGrid, true, 'l', 31);
      FormCategories.Ⴈ<GridContainer>(costGrid.PrimaryGrid, false, 919, 898);
      BrokerSymbolForm.ApplyGridOptions<GridPanel>(costGrid.PrimaryGrid, true, 'Ƀ', 565);
      CommissionEditor.ApplyGridPanelSettings<GridPanel>(costGrid.PrimaryGrid, true, 908, 928);
      CommissionEditor.ApplyGridPanelSettings<GridPanel>(costGrid.PrimaryGrid, true, 684, 641);
      // Cell editing and display formatting are routed through these three handlers.
      costGrid.BeginEdit += ApplyDoubleInputFormat;
      costGrid.EndEdit += CommitCellValue;
      costGrid.GetCellFormattedValue += FormatCellValue;

      MetroColorGeneratorParameters mParameters = StyleManager.MetroColorGeneratorParameters;
      // Luminance above 127 counts as a light canvas and gets black text; for example, 200 gives
      // black and 90 gives white.
      int mLuminance = mParameters.CanvasColor.Luminance();

      mParameters = StyleManager.MetroColorGeneratorParameters;
      DataEntryForm.SetControlColors<Control>(wizard, mParameters.CanvasColor, 2, 19);
      wizard.ForeColor = mLuminance > 127 ? Color.Black : Color.White;

      // A dark canvas gets a header 10% lighter and a light canvas a header 10% darker. The header
      // text colour is then taken from the header's own luminance, because the shift can move it
      // across 127. The footer copies both header colours.
      wizard.HeaderStyle.BackColor = (mLuminance <= 127) ? StyleManager.MetroColorGeneratorParameters.CanvasColor.Lighten(.1) : StyleManager.MetroColorGeneratorParameters.CanvasColor.Darken(.1);
      mLuminance = wizard.HeaderStyle.BackColor.Luminance();
      wizard.HeaderStyle.TextColor = mLuminance > 127 ? Color.Black : Color.White;
      wizard.FooterStyle.BackColor = wizard.HeaderStyle.BackColor;
      wizard.FooterStyle.TextColor = wizard.HeaderStyle.TextColor;

      // The overlay's tables are made transparent so the themed background shows through.
      overlayPanel.DetailTable.BackColor = Color.Transparent;
      overlayPanel.ButtonTable.BackColor = Color.Transparent;
      overlayPanel.ChainTable.BackColor = Color.Transparent;

      // These handlers are attached only after all setup above is done.
      checkBoxSecondary.CheckedChanged += OnPrimaryCheckedChanged;
      activeCheckBox.CheckedChanged += OnSecondaryCheckedChanged;
    }
    #endregion
    #endregion
  }
}

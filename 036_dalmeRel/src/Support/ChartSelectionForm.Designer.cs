using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DataFeed;

using calneVo;

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;

namespace Support
{
  internal sealed partial class ChartSelectionForm : MetroForm
  {
    /// <summary>
    /// Created <see cref="DataFeed.ChartSelection"/> subject,
    /// null if none created.
    /// </summary>
    private ChartSelection selection;

    private IContainer components;
    private beeTableLayoutPanel layoutPanel;
    internal Label intervalLabel;
    public Label lblStartValue;
    public Label barsCountLabel;
    private Label lblWatchlist;
    private Label lblMinValue;
    internal Label lblMaxValue;
    private ButtonX btnBrowse;
    public ComboBoxEx cmbWatchlist;
    public IntegerInput integerInputHigh;
    private IntegerInput barsCountInput;
    private ButtonX actionButton;
    private static bool isInitialized;
    private dalmeRel.Resources.frmWatchlistMoneyManagement.ControlHolder dialogParts = new dalmeRel.Resources.frmWatchlistMoneyManagement.ControlHolder();

    public ChartSelection GetChartSelection()
    {
      return selection;
    }

    /// <summary>
    /// Creates dialog for <see cref="DataFeed.ChartSelection"/> manipulation.
    /// </summary>
    /// <param name="selection">The <see cref="DataFeed.ChartSelection"/> object.</param>
    public ChartSelectionForm(ChartSelection selection)
    {
      InitializeComponent();
      string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(6, 1661188887, 4), SettingsForm.DecodeString(124039273, 6L, 7));
      if (dalmeRel.Resources.frmWatchlistLoadFromPortfolio.CheckPathValid(iconPath, '͌', 797))
        Icon = new System.Drawing.Icon(iconPath);

      MetroColorGeneratorParameters colorParameters = ProgressForm.GetColorParameters(227, 235);
      lblWatchlist.ForeColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(colorParameters.CanvasColor, 568, 573) > 127 ? SettingsForm.PickColorPair(590, 569) : Color.FromArgb(255, 255, 192, 83);
      lblWatchlist.Text = string.Empty;

      cmbWatchlist.Items.Clear();
      beeUI.ComboItem.AddComboItem(cmbWatchlist, dalmeRel.Resources.CommonWatchlistScanner.GetResourceString33(), 1);
      beeUI.ComboItem.AddComboItem(cmbWatchlist, dalmeRel.Resources.CommonWatchlistScanner.GetResourceString32(), 2);
      beeUI.ComboItem.AddComboItem(cmbWatchlist, dalmeRel.Resources.CommonWatchlistScanner.GetResourceString31(), 3);
      beeUI.ComboItem.AddComboItem(cmbWatchlist, dalmeRel.Resources.CommonWatchlistScanner.GetResourceString35(), 4);
      beeUI.ComboItem.AddComboItem(cmbWatchlist, dalmeRel.Resources.CommonWatchlistScanner.GetResourceString34(), 5);
      beeUI.ComboItem.SetComboItem(cmbWatchlist, 3);

      if (selection == null)
        return;

      this.selection = selection;
      if (selection.SymbolSelection != null)
      {
        btnBrowse.Tag = selection.SymbolSelection;
        lblWatchlist.Text = selection.SymbolSelection.Name;
      }

      beeUI.ComboItem.SetComboItem(cmbWatchlist, (int)selection.Periodicity);
      integerInputHigh.Value = selection.Interval;
      barsCountInput.Value = selection.BarsCount;
    }

    void OnLoadSymbolClick(object sender, EventArgs e)
    {
      object feed = dalmeRel.Properties.Resources.SelectFeed(btnBrowse.Tag as SymbolSelection, 26, 20);
      if (!(feed is IDataFeed))
        return;

      SymbolSelection current = btnBrowse.Tag as SymbolSelection;
      List<SymbolSelection> symbols = (feed as IDataFeed).SelectSymbols(SymbolSelectionFlags.None, current, (List<int>)null) as List<SymbolSelection>;
      if (symbols == null || symbols.Count < 1 || symbols[0] == null)
        return;

      btnBrowse.Tag = symbols[0];
      lblWatchlist.Text = symbols[0].Name;
    }

    void OnPeriodicityChanged(object sender, EventArgs e)
    {
      int periodicity = (int)(Periodicity)ProgressForm.GetComboIndex(cmbWatchlist, 3, 753, 646);
      if (periodicity >= 3 && periodicity <= 5)
      {
        integerInputHigh.Value = 1;
        integerInputHigh.Enabled = false;
      }
      else
        integerInputHigh.Enabled = true;
    }

    void OnOkClick(object sender, EventArgs e)
    {
      SymbolSelection symbol = btnBrowse.Tag as SymbolSelection;
      object feed = GetDataFeedForSelection(symbol, 219, '\u0089');

      if (symbol == null)
      {
        btnBrowse.Focus();
        beeDialogs.ShowTaskMessage(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString26(), dalmeRel.Resources.CommonWatchlistScanner.GetResourceString25(), true, (IWin32Window)null);
        return;
      }

      if (!(feed is IDataFeed))
        return;

      Periodicity periodicity = (Periodicity)ProgressForm.GetComboIndex(cmbWatchlist, 3, 656, 743);
      DatafeedFeatures features = (feed as IDataFeed).CONFIG.Features;
      int periodicityValue = (int)periodicity;

      if ((periodicityValue == 0 || periodicityValue == -2 || periodicityValue == -3) && (features & DatafeedFeatures.TickHistoricalData) == 0)
      {
        cmbWatchlist.Focus();
        beeDialogs.ShowTaskMessage(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString37(), dalmeRel.Resources.CommonWatchlistScanner.GetResourceString36(), true, (IWin32Window)null);
        return;
      }

      if (periodicityValue == 5 && (features & DatafeedFeatures.MonthlyHistoricalData) == 0)
      {
        cmbWatchlist.Focus();
        beeDialogs.ShowTaskMessage(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString37(), dalmeRel.Resources.CommonWatchlistScanner.GetResourceString36(), true, (IWin32Window)null);
        return;
      }

      selection = new ChartSelection() { SymbolSelection = symbol, Interval = integerInputHigh.Value, BarsCount = barsCountInput.Value, Periodicity = periodicity };
      DialogResult = DialogResult.OK;
      BeginInvoke(new MethodInvoker(RefreshLayout));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }
  }
}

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
  }
}

/*
 * Handles the main form's ribbon commands: adding indicators to a chart or watchlist through
 * search and parameter dialogs, opening scanner documents in dock containers, closing the other
 * dock tabs, starting external processes, and saving the workspace after a task dialog. Each
 * dialog is created per click and disposed in a finally block, so it is released on every return
 * path. Both scanner handlers pass their scanner to CreateDockContainer with PanelKind.Scanner and
 * Guid.Empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using calneVo;
using dalmeRel;
using garraTra;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Runs two independent passes, first against GetActiveChart() and then against ActiveChart. A
    /// cancelled dialog or empty selection in the first pass returns from the whole method, so the
    /// second pass is skipped. A completed first pass falls through, and a second dialog opens if
    /// ActiveChart is non-null.
    /// </summary>
    public void OnAddIndicatorClick(object p, EventArgs as0)
    {
      if (GetActiveChart() != null)
      {
        frmIndicatorSearch indicatorSearch1 = new frmIndicatorSearch(false);
        try
        {
          if (WelcomePanel.ShowDialogForm<Form>(indicatorSearch1, 543, 'ɠ') != DialogResult.OK)
            return;
          // The selection comes back as object and is cast to string on the next line, so a
          // non-string value throws there rather than being treated as empty.
          object df = CtlSettingsSpeech.GetSelectedIndicator<frmIndicatorSearch>(indicatorSearch1, 260, 287);
          if (RibbonIcebergStrategyComparison.IsStringEmpty<string>((string) df, 553, 618))
            return;
          SuperGridView.AddChartIndicator<miraFen.ctlChart, string>(GetActiveChart(), df as string, -1, 934, 924);
        }
        finally
        {
          indicatorSearch1?.Dispose();
        }
      }
      if (ActiveChart != null)
      {
        frmIndicatorSearch indicatorSearch2 = new frmIndicatorSearch(false);
        try
        {
          if (WelcomePanel.ShowDialogForm<Form>(indicatorSearch2, 119, '\u0008') != DialogResult.OK)
            return;
          object indicatorName = CtlSettingsSpeech.GetSelectedIndicator<frmIndicatorSearch>(indicatorSearch2, 1015, 1004);
          if (string.IsNullOrEmpty((string) indicatorName))
            return;
          ActiveChart.AddIndicator(indicatorName as string);
        }
        finally
        {
          if (indicatorSearch2 is frmIndicatorSearch)
            ((IDisposable) indicatorSearch2).Dispose();
        }
      }
    }

    /// <summary>
    /// The loaded control is cast directly, so a control of another type throws. Only a null result
    /// skips ConfigureWatchlist.
    /// </summary>
    internal void RefreshWatchlist(object p, EventArgs as0)
    {
      UserControl control = frmMainImages.LoadWatchlistControl(203, '£');
      ctlWatchlist watchlist = (ctlWatchlist) control;
      if (watchlist == null)
        return;
      ConfigureWatchlist(watchlist, false);
    }

    /// <summary>
    /// Requires a watchlist before any dialog opens. The search dialog gets true here, where the
    /// chart handler passes false.
    /// </summary>
    private void OnCreateIndicatorClick(object p, EventArgs as0)
    {
      if (GetWatchlist() == null)
        return;
      frmIndicatorSearch indicatorSearch1 = new frmIndicatorSearch(true);
      try
      {
        if (WelcomePanel.ShowDialogForm<Form>(indicatorSearch1, 49, 'N') != DialogResult.OK)
          return;
        object from = CtlSettingsSpeech.GetSelectedIndicator<frmIndicatorSearch>(indicatorSearch1, 4, 31);
        if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(from as string, 15, 76))
          return;
        // The parameters dialog is nested inside the search dialog's try, so on every exit the
        // inner dialog is disposed before the outer one.
        frmDataManagerIndicatorParameters2 indicatorParameters2 = new frmDataManagerIndicatorParameters2((string) from);
        try
        {
          // The indicator definition is read from the parameters dialog and added only on OK. Any
          // other result still returns through both finally blocks.
          if (WelcomePanel.ShowDialogForm<Form>(indicatorParameters2, 172, 'Ó') == DialogResult.OK)
            GetWatchlist().AddIndicator(RibbonIcebergPortfolio.GetIndicatorDefinition<frmDataManagerIndicatorParameters2>(indicatorParameters2, 'ƀ', 424), true);
          return;
        }
        finally
        {
          indicatorParameters2?.Dispose();
        }
      }
      finally
      {
        indicatorSearch1?.Dispose();
      }
    }

    /// <summary>
    /// The scanner is loaded rather than constructed. A null result aborts before the title event
    /// is wired or a dock container is created.
    /// </summary>
    private void OnAddDocumentClick(object p, EventArgs as0)
    {
      DocumentHost host = new DocumentHost();
      host.Owner = this;
      host.Scanner = DataManagerExt.LoadScanner('̗', ';');
      if (host.Scanner == null)
        return;
      host.Scanner.OnDocumentTitleChanged += new EventHandler<string>(host.OnScanTextChanged);
      CreateDockContainer(host.Scanner, frmMain.LocalizedText53(), PanelKind.Scanner, Guid.Empty);
    }

    /// <summary>
    /// When the active container is not a DockContainerItem, including null, the settings panel's
    /// dock item is used instead. UpdateBarsForItem therefore receives one of those two.
    /// </summary>
    private void ShowDockContainer(object p, EventArgs as0)
    {
      object obj = RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer<DotNetBarManager>(barManager, 519, 587);
      if (!(obj is DockContainerItem))
        obj = settingsPanel.DockItem;
      this.UpdateBarsForItem(obj as DockContainerItem);
    }

    /// <summary>
    /// Does nothing without an active DockContainerItem. It collects every other dock item from
    /// every bar into a set, and only then closes them. This keeps the bar and item collections
    /// unchanged while they are enumerated, and the set closes an item listed under more than one
    /// bar only once.
    /// </summary>
    private void CloseAllDockTabs(object p, EventArgs as0)
    {
      DockContainerItem activeItem = RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer<DotNetBarManager>(barManager, 757, 697) as DockContainerItem;
      if (activeItem == null)
        return;
      HashSet<DockContainerItem> itemsToClose = new HashSet<DockContainerItem>();
      IEnumerator bars = (IEnumerator) ComboBoxHelper.GetItemsEnumerator<CollectionBase>(RibbonIcebergPortfolio.GetBars<DotNetBarManager>(barManager, 525, 'ɽ'), 'Ⱥ', 'ɖ');
      try
      {
        while (bars.MoveNext())
        {
          Bar bar = bars.Current as Bar;
          // Bars with a null item collection are skipped, and GetBarItems is called again for the
          // enumeration itself.
          if (bar == null || frmConnectDataFeed.GetBarItems<Bar>(bar, 137, 'Î') == null)
            continue;
          IEnumerator items = (IEnumerator) ComboBoxHelper.GetItemsEnumerator<CollectionBase>(frmConnectDataFeed.GetBarItems<Bar>(bar, 632, 'ȿ'), 'ō', 'ġ');
          try
          {
            while (items.MoveNext())
            {
              DockContainerItem item = items.Current as DockContainerItem;
              if (item != null && item != activeItem)
                itemsToClose.Add(item);
            }
          }
          finally
          {
            (items as IDisposable)?.Dispose();
          }
        }
      }
      finally
      {
        (bars as IDisposable)?.Dispose();
      }
      foreach (DockContainerItem obj3 in itemsToClose)
        ribbonBar.CloseDockTab(obj3);
    }

    public void OnSettingsClick(object p, EventArgs as0)
    {
      frmStrategySettings.StartProcess<string>(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041069, '\u001C', typeof(MainRibbonForm.ChartSelectionHandler2), 5), 900, '΅');
    }

    public void OnOptionsClick(object p, EventArgs as0)
    {
      frmStrategySettings.StartProcess<string>(RibbonIcebergStrategyGeneral.DecodeResourceKey(28, 8, 1925661768, 7), 290, 'ģ');
    }

    /// <summary>
    /// When the current language equals the enum's default value, one string goes to
    /// frmStrategySettings.StartProcess. Any other language passes a different string to
    /// Process.Start.
    /// </summary>
    public void OnOpenLinkClick(object p, EventArgs as0)
    {
      if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(414, 'Ƃ') == default(LanguageSettings.Language))
      {
        frmStrategySettings.StartProcess<string>(frmCalcoliRapidi.DecodeString(3, 1569610132, 20), 115, 'r');
        return;
      }
      Process.Start(DataFeedGridForm.DecryptString(16, 470645552, 0, 'õ'));
    }

    /// <summary>
    /// Uses the same language split as OnOpenLinkClick, but with its own pair of strings.
    /// </summary>
    public static void OpenUrl(string p)
    {
      if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(1002, '϶') == default(LanguageSettings.Language))
      {
        frmStrategySettings.StartProcess<string>(ThemeSelectorControl.ResolveText('i', 4, 387665830, 4), 394, 'Ƌ');
        return;
      }
      Process.Start(RibbonOverSpreadWatchlist.DecodeString(96012895, 7, null));
    }

    public void OnHomeClick(object p, EventArgs as0)
    {
      OpenUrl(string.Empty);
    }

    /// <summary>
    /// The two extra dialog texts are filled only when InstanceCounts.Count is at least 2. For
    /// example, a Count of 1 gives 0 &gt; 0, which is false, so both stay empty.
    /// </summary>
    private void OnSaveWorkspaceClick(object p, EventArgs as0)
    {
      string @string = string.Empty;
      string empty = string.Empty;
      if (InstanceCounts.Count - 1 > 0)
      {
        @string = frmMain.LocalizedText03();
        empty = RibbonIcebergStrategyGeneral.DecodeResourceKey(5, 24, 1925663189, 2);
      }
      int result = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(frmMain.LocalizedText37(), frmMain.LocalizedText35(), new string[] { frmMain.LocalizedText38(), frmMain.LocalizedText36(), frmMain.LocalizedText34() }, this, @string, string.Empty, false, empty, 793, 820);
      // Result 100 saves the workspace. Results 102 and 2 return without refreshing, while every
      // other result, 100 included, reaches RefreshOpenForms.
      if (result == 100)
        GlobalWorkspace.GetWorkspaceAndSaveToFile();
      if (result == 102 || result == 2)
        return;
      EventHandlers.Shared.RefreshOpenForms();
    }

    private void OnDataManagerClick(object p, EventArgs as0)
    {
      CreateWatchlistView();
    }

    private void OnResetClick(object p, EventArgs as0)
    {
      ApplyOrderFeed(null, true);
    }

    /// <summary>
    /// Unlike OnAddDocumentClick, this constructs the scanner directly and docks it to fill, so
    /// there is no null abort. It uses DocumentPanelHost and wires the title event to
    /// OnScanTextEntered.
    /// </summary>
    public void OnNewDocumentClick(object p, EventArgs as0)
    {
      DocumentPanelHost host = new DocumentPanelHost();
      host.Owner = this;
      ctlScanner scanner = new ctlScanner();
      ThemeSelectorControl.SetDock<Control>(scanner, DockStyle.Fill, 466, 'Ʃ');
      host.Scanner = scanner;
      host.Scanner.OnDocumentTitleChanged += new EventHandler<string>(host.OnScanTextEntered);
      CreateDockContainer(host.Scanner, frmMain.LocalizedText53(), PanelKind.Scanner, Guid.Empty);
    }

    /// <summary>
    /// The executable path combines the directory of an assembly's location with a file name. A
    /// missing file returns silently. Otherwise the process starts with arguments formatted from
    /// UserInfo.EMail and UserInfo.Password.
    /// </summary>
    public void OnEmailClick(object p, EventArgs as0)
    {
      string path = RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(FrmSettings.GetPathComponent<string>(RibbonIcebergStrategyGeneral.GetAssemblyLocation<Assembly>(ThemeSelectorControl.ResolveAssembly('ė', 353), 628, 'ȏ'), 774, '̃'), DataFeedGridForm.DecryptString(18, 470644229, 8, 'ð'), 247, 147);
      if (!RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(path, 23, 85))
        return;
      string arguments = string.Format(SplashForm.DecodeString(10L, 'a', 6, 727893147), UserInfo.EMail, UserInfo.Password);
      Process.Start(path, arguments);
    }
  }
}

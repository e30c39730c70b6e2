/*
 * Builds the indicator drop-down menus from the folder tree under the indicator folder and manages
 * a few form-level panels. BindIndicatorMenu clears a button's untagged sub-items and calls the
 * recursive AddMenuItems, which adds one item per sub-folder and one per matching file. Matching
 * names are gathered and used to refill the button's "most used" sub-menu. WireIndicatorButtons
 * must bind its menus on the UI thread. FindOwnerForm finds which open main form docks a control,
 * and RebuildDockedPanels keeps a single welcome panel open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calneVo;
using jallaLix;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    private static void AddMenuItems(ButtonItem mostUsedButton, ButtonItem parent, EventHandler clickHandler, bool includeMostUsed, string folder, bool beginGroup, ref List<string> mostUsed)
    {
      if (parent == null)
        return;
      // Both lists are sorted so menu order stays alphabetical whatever order the file system
      // returns.
      string[] directories = Directory.GetDirectories(folder);
      string[] files = Directory.GetFiles(folder, IndicatorFilePattern);
      Array.Sort<string>(directories);
      Array.Sort<string>(files);
      for (int index = 0; index < directories.Length; ++index)
      {
        string directory = directories[index];
        string name = Path.GetFileNameWithoutExtension(directory);
        if (!includeMostUsed && name.Trim() == "Most Used")
          continue;
        ButtonItem folderItem = new ButtonItem();
        folderItem.Text = name;
        // Only the first folder item added at this level gets a separator. The recursive call
        // always passes false, so nested menus never start with one.
        folderItem.BeginGroup = beginGroup;
        beginGroup = false;
        parent.SubItems.Add(folderItem);
        // Depth-first: the folder's own contents are added before its sibling folders.
        AddMenuItems(mostUsedButton, folderItem, clickHandler, includeMostUsed, directory, beginGroup, ref mostUsed);
      }
      for (int index = 0; index < files.Length; ++index)
      {
        string name = Path.GetFileNameWithoutExtension(files[index]);
        ButtonItem fileItem = new ButtonItem();
        fileItem.Text = name;
        fileItem.Click += clickHandler;
        parent.SubItems.Add(fileItem);
        // Matching names are collected from every level of the tree into one shared list.
        if (IndicatorsGroups.IsMostUsed(name))
        {
          List<string> list = mostUsed;
          if (list != null)
            list.Add(name);
        }
      }
    }

    public static void BindIndicatorMenu(ButtonItem button, EventHandler clickHandler, bool includeMostUsed)
    {
      ButtonItem mostUsedButton = null;
      List<string> mostUsed = null;
      // Items with a non-empty Tag are kept; all generated items are untagged and are removed.
      for (int index = 0; index < button.SubItems.Count; ++index)
      {
        BaseItem item = button.SubItems[index];
        if (item.Tag == null || string.IsNullOrEmpty(item.Tag.ToString()))
        {
          button.SubItems.Remove(item);
          // Removing an item shifts the later ones down, so the scan restarts at 0 after the
          // loop's increment.
          index = -1;
        }
        else if (item.Tag.ToString() == MostUsedMenuTag)
        {
          mostUsedButton = item as ButtonItem;
        }
      }
      mostUsed = new List<string>();
      // Passing true separates the first generated folder from the kept tagged items.
      AddMenuItems(mostUsedButton, button, clickHandler, includeMostUsed, brameDorFolders.indicatorFolder, true, ref mostUsed);
      // The collected names are used only if a sub-item tagged as the most-used menu was found.
      if (!(mostUsedButton is ButtonItem))
        return;
      mostUsedButton.SubItems.Clear();
      mostUsed.Sort();
      foreach (string name in mostUsed)
      {
        ButtonItem buttonItem = new ButtonItem();
        buttonItem.Text = name;
        buttonItem.Click += clickHandler;
        mostUsedButton.SubItems.Add(buttonItem);
      }
    }

    public void WireIndicatorButtons()
    {
      // Calls from other threads return at once if the form is being disposed. Otherwise they run
      // OnRefreshRequested on the UI thread instead.
      if (Thread.CurrentThread.ManagedThreadId != this.UiThreadId)
      {
        if (this.IsDisposed || this.Disposing)
          return;
        this.Invoke(new MethodInvoker(this.OnRefreshRequested));
        return;
      }
      BindIndicatorMenu(this.ComparisonPanel.CrosshairItem, new EventHandler(miraFen.ctlChart.BtnIndicator_Click), false);
      BindIndicatorMenu(this.AssetsZScoreViewButton.PeriodButton, new EventHandler(beeChart.ctlChart2.BtnIndicator_Click), false);
      // Only this menu keeps the "Most Used" folder, and its clicks pass through OnSessionChanged.
      BindIndicatorMenu(this.ConnectionPanel.FirstButton, new EventHandler(this.OnSessionChanged), true);
    }

    private void OnSessionChanged(object sender, EventArgs e)
    {
      if (this.WatchlistControl == null)
        return;
      dalmeRel.ctlWatchlist.BtnIndicator_Click(sender, e);
    }

    internal static MainRibbonForm FindOwnerForm(Control control)
    {
      ControlContext context = new ControlContext();
      context.TargetControl = control;
      if (context.TargetControl == null)
        return null;
      Form activeForm = Form.ActiveForm;
      if (activeForm != null)
      {
        if (activeForm.IsDisposed || activeForm.Disposing)
          return null;
        // Off the active form's thread, the owner is found by RefreshOwner on that thread rather
        // than by the loop below.
        if (activeForm.InvokeRequired)
        {
          context.Owner = null;
          activeForm.Invoke(new MethodInvoker(context.RefreshOwner));
          return context.Owner;
        }
      }
      foreach (MainRibbonForm form in OpenForms.Keys)
      {
        if (form.FindDockItemForControl(context.TargetControl) != null)
          return form;
      }
      return null;
    }

    private void UpdateStatusLabel(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(this.StatusLabel.Text))
        return;
      this.OnTradingRoomToggleClick(null, null);
    }

    public void RebuildDockedPanels()
    {
      foreach (DockContainerItem item in this.LoadDockContainers())
      {
        if (!(item is DockContainerItem))
          continue;
        // An existing welcome panel is focused and the method stops. Even when its container is
        // not a PanelDockContainer, no second welcome panel is created.
        if (this.FindDockedControl(item) is WelcomePanel)
        {
          PanelDockContainer panel = item.Control as PanelDockContainer;
          if (panel == null)
            return;
          panel.Focus();
          return;
        }
      }
      this.CreateDockContainer(new WelcomePanel(this), brameDor.Resources.Forms.frmMain.WelcomeTitle, ChartDisplayMode.Document, Guid.Empty);
    }
  }
}

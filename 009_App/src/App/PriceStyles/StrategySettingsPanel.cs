/*
 * A settings panel for a strategy that wraps a ChartSession, forwarding its size, name, chart and
 * cancellation source, and turning its events into local handlers. A parameter grid, an item combo
 * box, a quantity/amount mode combo and a block size input are set up in the constructor. Other
 * code asks for work by posting custom window messages to the panel's handle, and WndProc sends
 * each message to its own method on the panel's UI thread. Every live panel is kept in a static
 * list so BroadcastRefresh can reach them all.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using miraFen;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.PriceStyles
{
    internal sealed partial class StrategySettingsPanel : UserControl
    {
      /// <summary>
      /// Hides Control.Handle with a HandleRef that is captured once in the constructor, after the
      /// native handle has been forced into existence, so messages can be posted to it before the
      /// panel is shown.
      /// </summary>
      private new readonly HandleRef Handle;
      /// <summary>
      /// Shared across panels: the constructor adds each panel and Dispose removes it, so
      /// BroadcastRefresh only reaches panels that have not been disposed.
      /// </summary>
      public static List<StrategySettingsPanel> Instances;
      /// <summary>
      /// Holds a template waiting to be loaded; the 1033 message handler clears it and loads
      /// whatever ChartTemplate Set hands back.
      /// </summary>
      private readonly ThreadSafeObject<ChartTemplate> TemplateGuard;

      public ChartSession ActiveScript;

      private ButtonX ActionButton;
      private ButtonX cancelButton;
      private DataGridViewTextBoxColumn textColumn;
      private DataGridViewButtonColumn buttonColumn;
      private beeTableLayoutPanel LayoutPanel;
      private beeTableLayoutPanel buttonPanel;
      private System.Windows.Forms.Label SelectionLabel;
      private ControlLayoutHelper HostPanel;
      private beeSuperGrid ParamGrid;
      private GridColumn nameColumn;
      private GridColumn NameColumn;
      internal ComboBoxEx ItemComboBox;
      internal ComboBoxEx ModeCombo;
      private ButtonX ConfigureButton;
      private beeDoubleInput BlockSizeInput;
      private miraFen.ctlStrategySettingsBrokerCosts.BrokerCostSettings BrokerCosts;

      public double ChartWidth
      {
        get { return ActiveScript.ChartWidth.Value; }
      }

      public double ChartHeight
      {
        get { return ActiveScript.ChartHeight.Value; }
      }

      public CancellationTokenSource CancellationSource
      {
        get { return ActiveScript.CancellationSource; }
      }

      public string SessionName
      {
        get { return ActiveScript.SessionName; }
      }

      public ctlChart Chart
      {
        get { return ActiveScript.Chart; }
        set { ActiveScript.Chart = value; }
      }

      public QuantityAmountMode QuantityMode
      {
        // Relies on the order the constructor adds the items: Quantity text first, then Amount.
        // Index 0 gives Quantity, and any other index, including -1 for no selection, gives
        // Amount.
        get { return ModeCombo.SelectedIndex == 0 ? QuantityAmountMode.Quantity : QuantityAmountMode.Amount; }
      }

      public double AmountValue
      {
        get { return BlockSizeInput.Value; }
      }

      public StrategySettingsPanel()
      {
        BrokerCosts = new miraFen.ctlStrategySettingsBrokerCosts.BrokerCostSettings();
        TemplateGuard = new ThreadSafeObject<ChartTemplate>(null);
        ActiveScript = new ChartSession();
        BrokerCosts.Parameters = new Dictionary<string, Param>();
        InitializeComponents();
        FootprintSettingsForm.SuspendAndRefresh(this, 263, 321);
        // The handle must exist before the next line reads base.Handle, otherwise the stored
        // HandleRef would not point to a real window.
        if (!IsHandleCreated)
          CreateHandle();
        Handle = new HandleRef(this, base.Handle);
        // Records the creating thread so code that has the broker cost settings can tell whether
        // it runs on the panel's UI thread.
        BrokerCosts.OwnerThreadId = Thread.CurrentThread.ManagedThreadId;
        Instances.Add(this);
        ModeCombo.Items.Add(miraFen.Resources.chartSignal.GetQuantityText());
        ModeCombo.Items.Add(miraFen.Resources.chartSignal.GetAmountText());
        ModeCombo.SelectedIndex = TradingState.GetQuantityMode('Ŋ', 309);
        VolumeOverlayPanel.ConfigureDoubleInput(BlockSizeInput, miraFen.Resources.ctlChart.GetAmountSetting('˴', 681), 'à', '\u0086');
        BlockSizeInput.AllowEmptyState = false;
        BlockSizeInput.ValueChangedTrigger = eTriggerType.KeyPress;
        // The block size input gets a handler here and a second ValueChanged handler at the end of
        // the constructor, and both react to key presses.
        TpoParametersForm.AttachHandler(BlockSizeInput, new EventHandler(OnFirstActionClick), 906, 984);
        ActiveScript.OptimizeRequested += new ChartSession.ChartActionHandler(OnOptimizeRequested);
        ActiveScript.ResetRequested += new EventHandler<EventArgs>(OnResetRequested);
        ActiveScript.ApplyRequested += new EventHandler<EventArgs>(OnApplyRequested);
        ActiveScript.GridMouseMove += new EventHandler<NodeEventArgs>(OnGridMouseMove);
        ActiveScript.CutRequested += new EventHandler<EventArgs>(OnCutRequested);
        ActiveScript.PasteRequested += new EventHandler<EventArgs>(OnPasteRequested);
        ActiveScript.NodeDropped += new EventHandler<ChartEventArgs>(OnNodeDropped);
        ParamGrid.Font = Font;
        ParamGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
        AlertLineEditor.SetAllowEdit(ParamGrid.PrimaryGrid, true, 447, 395);
        ParamGrid.PrimaryGrid.ReadOnly = false;
        ParamGrid.PrimaryGrid.ShowRowHeaders = false;
        ParamGrid.PrimaryGrid.ShowRowDirtyMarker = false;
        ParamGrid.PrimaryGrid.MultiSelect = false;
        ParamGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
        NameColumn.RenderType = typeof(StrategySettingsPanel.ParameterButtonEditor);
        NameColumn.EditorType = typeof(StrategySettingsPanel.ParameterButtonEditor);
        NameColumn.AllowEdit = true;
        NameColumn.ReadOnly = false;
        NameColumn.DefaultNewRowCellValue = miraFen.Resources.ctlSidebarBacktest.GetEditButtonText();
        // Finds the table row that holds HostPanel and sets its height to zero, so that area
        // starts hidden without being removed from the layout.
        var position = LayoutPanel.GetPositionFromControl(HostPanel);
        LayoutPanel.RowStyles[position.Row].Height = 0;
        BlockSizeInput.ValueChangedTrigger = eTriggerType.KeyPress;
        BlockSizeInput.ValueChanged += new EventHandler(OnSecondActionClick);
      }

      protected override void Dispose(bool disposing)
      {
        try
        {
          if (disposing)
          {
            // Removed first, so later broadcasts stop posting to a panel that is being torn down.
            Instances.Remove(this);
            ActiveScript?.Dispose();
            ActiveScript = null;
            if (BrokerCosts.Components != null)
            {
              BrokerCosts.Components.Dispose();
              BrokerCosts.Components = null;
            }
            BrokerCosts.Parameters = null;
          }
        }
        finally
        {
          base.Dispose(disposing);
        }
      }

      protected override void WndProc(ref Message m)
      {
        // Each message handled here returns without calling base.WndProc; anything not listed
        // falls through to the default handling.
        switch (m.Msg)
        {
          case 1025:
            AddChartPanel();
            return;

          case 1026:
            RemoveChartPanel();
            return;

          case 1027:
            UpdateChartPanelValue(miraFen.Forms.FormOpenPositionSettings.ReadMessageValue(ref m, 381, 'ţ'));
            return;

          case 1028:
            AddEditorControl();
            return;

          case 1029:
            RemoveEditorControl();
            return;

          case 1030:
            RefreshLayout();
            return;

          case 1031:
            ResizeEditor(OrderChartHost.ReadMessageParam(ref m, 32, 112), miraFen.Forms.FormOpenPositionSettings.ReadMessageValue(ref m, 452, 'ǚ'));
            return;

          case 1032:
            PopulateParameters();
            return;

          case 1033:
            // Swaps null into the guard, so a template that has been taken is not loaded a second
            // time by a later 1033 message.
            if (TemplateGuard.Set(null) is ChartTemplate template)
              LoadBacktestSettings(template);
            return;
        }

        base.WndProc(ref m);
      }

      public static void BroadcastRefresh()
      {
        // Posting does not wait, so each panel runs PopulateParameters later on its own message
        // loop, not inside this call.
        foreach (var panel in Instances)
          TpoSettingsForm.PostWindowMessage(panel.Handle, 1032u, IntPtr.Zero, IntPtr.Zero, 740, 664);
      }

      /// <summary>
      /// Returns false and leaves the selection unchanged for a null or empty name, or when no
      /// item's ToString matches exactly. Null items are skipped and the first match wins. For
      /// example, with items "A", "B", "B" and name "B", index 1 is selected.
      /// </summary>
      private bool TrySelectItem(string name)
      {
        if (string.IsNullOrEmpty(name))
          return false;

        var foundIndex = -1;
        var index = 0;

        foreach (ComboCell item in ItemComboBox.Items)
        {
          if (item != null && item.ToString() == name)
          {
            foundIndex = index;
            break;
          }

          index++;
        }

        if (foundIndex >= 0)
          ItemComboBox.SelectedIndex = foundIndex;
        else
          return false;
        return true;
      }

      public void RefreshHandle(bool synchronous = false)
      {
        // Posting queues the repopulate and returns at once. The synchronous path sends the
        // message instead, so PopulateParameters has finished when this method returns.
        if (!synchronous)
          UIExtensions.PostMessage(Handle, 1032u, IntPtr.Zero, IntPtr.Zero);
        else
          RenkoSettingsControl.SendWindowMessage(Handle, 1032u, IntPtr.Zero, IntPtr.Zero, 956, 898);
      }
    }
}

/*
 * Loads a SymbolSelection into the panel's editors and builds a new one from them when the action
 * button is clicked. LoadSelection copies the symbol, point value, lot size and the two combo ids
 * into the editors, and keeps the loaded selection in controls.SymbolPicker. BuildSelection reads
 * the editors back, starting from a copy of SymbolPicker when there is one. OnSelectButtonClick
 * stores the result in Selection and then raises controls.ValueChangedHandler. RefreshComboItems
 * fills both combo boxes from SymbolCache.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using beeUI;
using AccountsDetails;
using NameValuePair = AccountsDetails.NamedEntry;

namespace DataImport
{
  internal sealed partial class OrderEntryPanel : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Assigned only in OnSelectButtonClick, and only when BuildSelection returns a selection;
    /// LoadSelection leaves it unchanged.
    /// </summary>
    public DataFeed.SymbolSelection Selection;

    /// <summary>
    /// Broker order params function
    /// </summary>
    public Func<DataFeed.BrokerOrderParameters> BrokerOrderParametersProvider;

    public event EventHandler Changed;

    /// <summary>
    /// Subscribers are attached directly to controls.ValueChangedHandler, so they are notified when
    /// the action button stores a new Selection.
    /// </summary>
    public event EventHandler EditorChanged
    {
      add { controls.ValueChangedHandler += value; }
      remove { controls.ValueChangedHandler -= value; }
    }

    private DevComponents.DotNetBar.ButtonX ActionButton;
    private System.Windows.Forms.Label TitleLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX NotesBox;
    private DesignerComponents controls;

    public OrderEntryPanel()
    {
      InitializeComponent();
      DoubleBuffered = true;

      AccountTabsControl.PrepareControl(this, '\u0322', 855);

      // A control without a handle reports InvokeRequired as false, so creating the handle here
      // lets the InvokeRequired checks marshal calls from other threads even before the panel is
      // shown.
      if (!IsHandleCreated)
        CreateHandle();

      // The lower bound is the smallest positive double, which excludes zero for point value and
      // lot size.
      controls.MinValueInput.MinValue = double.Epsilon;
      controls.MaxValueInput.MinValue = double.Epsilon;
      controls.ApplyButton.Click += RaiseChanged;
      ActionButton.Click += OnSelectButtonClick;
    }

    /// <summary>
    /// Update symbol selection
    /// </summary>
    /// <param name="aValue"></param>
    public void LoadSelection(SymbolSelection aValue)
    {
      if (IsDisposed)
        return;

      if (InvokeRequired)
      {
        // The call is repeated on the UI thread, and the null check below runs only after that
        // switch.
        Invoke(new MethodInvoker(() => { this.LoadSelection(aValue); }));
        return;
      }
      if (aValue == null)
        return;
      try
      {
        // The loaded selection is kept so BuildSelection can copy it and preserve fields the panel
        // does not edit.
        controls.SymbolPicker = aValue;
        NotesBox.Text = aValue.Symbol;
        controls.MinValueInput.Value = aValue.PointValue;
        controls.MaxValueInput.Value = aValue.LotSize;
        SymbolSelectionForm.SetComboItemValue(controls.FirstComboBox, aValue.TickID, 670, 714);
        ComboItem.SetComboItem(controls.SecondComboBox, aValue.BrokerCostsID);
        this.controls.MinValueInput.SetDisplayFormat();
        this.controls.MaxValueInput.SetDisplayFormat();
      }
      catch { }
    }

    public void RefreshComboItems()
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(RefreshComboItemsOnUiThread));
        return;
      }

      // Both caches must be non-null and non-empty, otherwise neither combo box is touched and the
      // existing items stay. Clearing before adding means repeated calls do not duplicate items.
      if ((SymbolCache.StockComboItems != null) && (SymbolCache.FuturesComboItems != null) && (SymbolCache.StockComboItems.Count > 0) && (SymbolCache.FuturesComboItems.Count > 0))
      {
        try
        {
          controls.FirstComboBox.BeginUpdate();
          controls.FirstComboBox.Items.Clear();
          foreach (var item in SymbolCache.StockComboItems)
          {
            controls.FirstComboBox.Items.Add(item);
          }
          controls.FirstComboBox.EndUpdate();

          controls.SecondComboBox.BeginUpdate();
          controls.SecondComboBox.Items.Clear();
          foreach (var item in SymbolCache.FuturesComboItems)
          {
            controls.SecondComboBox.Items.Add(item);
          }
          controls.SecondComboBox.EndUpdate();
        }
        catch (Exception Error)
        {
          zalneBex.Logger.DFZenvirel.Error(Error);
        }
      }

    }

    /// <summary>
    /// Get symbol selection
    /// </summary>
    /// <returns></returns>
    private DataFeed.SymbolSelection BuildSelection()
    {
      SymbolSelection ss;
      try
      {
        // An empty symbol shows a dialog, moves focus to the box and returns null, which
        // OnSelectButtonClick treats as no change.
        if (string.IsNullOrEmpty(NotesBox.Text))
        {
          NameValuePair.ShowTaskDialog(OblaRel.Resources.Zenvirel.DataFeed(), OblaRel.Resources.Zenvirel.Select_Symbol(), true, null, 368, '\u0144');
          NotesBox.Focus();
          return null;
        }

        // An id stays -1 when its combo box has no ComboItem selected.
        int tickId = -1;
        ComboItem tickItem = controls.FirstComboBox.SelectedItem as ComboItem;
        if (tickItem != null)
        {
          tickId = (int)tickItem.Value;
        }
        int brokerCostsId = -1;
        ComboItem brokerCostsItem = controls.SecondComboBox.SelectedItem as ComboItem;
        if (brokerCostsItem != null)
        {
          brokerCostsId = (int)brokerCostsItem.Value;
        }

        if (controls.SymbolPicker != null)
        {
          ss = SymbolSelectionForm.CopySymbolSelection(controls.SymbolPicker, 815, 880);
          // The name is updated only when the typed text differs from the loaded symbol.
          if (NotesBox.Text != controls.SymbolPicker.Symbol)
            NameValuePair.SetSymbolName(ss, NotesBox.Text, 818, 859);
        }
        else
        {
          ss = new SymbolSelection()
          {
            CurrencyID = 1
          };
          NameValuePair.SetSymbolName(ss, NotesBox.Text, 619, 514);
        }

        // In both branches SecurityID is reset to -1 and the editor values overwrite the copied
        // ones.
        ss.SecurityID = -1;
        ss.Symbol = NotesBox.Text;
        ss.PointValue = controls.MinValueInput.Value;
        ss.LotSize = controls.MaxValueInput.Value;
        ss.TickID = tickId;
        ss.BrokerCostsID = brokerCostsId;
        ss.DataFeed = DataFeedManager.Provider.Name;
        // This is null when no provider has been assigned.
        ss.BrokerOrderParameters = BrokerOrderParametersProvider?.Invoke();
        return ss;
      }
      catch (Exception Error)
      {
        // Any exception is logged and null is returned, so no selection is stored.
        zalneBex.Logger.DFZenvirel.Error(Error);
        return null;
      }
    }

    private void OnSelectButtonClick(object sender, EventArgs e)
    {
      var ss = BuildSelection();
      if (ss == null) return;

      Selection = ss;
      // Selection is assigned first, so handlers see the new value.
      controls.ValueChangedHandler?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (controls.Components != null)
          controls.Components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}

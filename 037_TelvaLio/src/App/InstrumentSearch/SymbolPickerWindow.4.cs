/*
 * Searches instruments and turns the user's picks into symbol selections. Typing in the search box
 * restarts a 350 ms one-shot timer, and Enter loads at once. LoadInstruments then pages lookup
 * requests through the shared FormState connection and fills the grid from the JSON replies.
 * ConfirmSelection walks the tree's selected leaves, stamps each selection with the chosen broker
 * parameters and closes the dialog with OK; a left click on a leaf confirms just that leaf.
 */
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using beeUI;
using zalneBex;
using TelvaLio;
using Newtonsoft.Json;
using Node = DevComponents.AdvTree.Node;


#nullable disable
namespace App.InstrumentSearch
{
  internal sealed partial class SymbolPickerWindow : SymbolSelectionWindow
  {
    private void ConfirmSelection(object m, EventArgs v)
    {
      // Without a broker item holding order parameters the dialog stays open and earlier results
      // are kept.
      if (!(this.brokerComboBox.SelectedItem is ComboItem selectedItem) || !(selectedItem.Value is BrokerOrderParameters parameters))
        return;
      this.Selection = (SymbolSelection) null;
      this.multipleSelection.Clear();
      foreach (Node node in (CollectionBase) this.symbolTree.Nodes)
      {
        if (node == null)
          continue;
        // Only top-level nodes tagged with a non-empty string are read, and that string is the key
        // used to build selections for their children.
        string key = node.Tag as string;
        if (string.IsNullOrEmpty(key))
          continue;
        foreach (Node child in (CollectionBase) node.Nodes)
        {
          if (child == null || !child.IsSelected)
            continue;
          SymbolSelection selection = child.Tag as SymbolSelection;
          if (selection == null)
          {
            if (!(child.Tag is SymbolPickerWindow.CellTag cellTag))
              continue;
            // A cached selection on the cell tag wins; otherwise one is built from the tag's model
            // and the parent node's key.
            selection = cellTag.Selection != null ? cellTag.Selection : BririRio.CreateSymbolSelection(cellTag.Model, key);
          }
          if (selection == null)
            continue;
          selection.BrokerOrderParameters = parameters;
          this.multipleSelection.Add(selection);
        }
      }
      // Selection stays null when no child matched, and the dialog still closes with OK.
      if (this.multipleSelection.Count > 0)
        this.Selection = this.multipleSelection[0];
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void OnTreeNodeMouseDown(object m, TreeNodeMouseEventArgs v)
    {
      // Only left clicks on leaf nodes count, since nodes with children are group headers.
      if (v == null || v.Button != MouseButtons.Left || v.Node == null || v.Node.Nodes.Count > 0)
        return;
      // Clearing the multi-selection first means ConfirmSelection sees only the clicked leaf.
      this.symbolTree.SelectedNodes.Clear();
      this.symbolTree.SelectedNode = v.Node;
      this.ConfirmSelection((object) null, EventArgs.Empty);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void OnSearchKeyDown(object m, KeyEventArgs v)
    {
      if (v.KeyCode == Keys.Return)
      {
        this.LoadInstruments((object) this, EventArgs.Empty);
        return;
      }
      if (this.FormState.timer == null)
        return;
      // Each keystroke pushes the single due time back, so the timer fires once, 350 ms after the
      // last key.
      this.FormState.timer.Change(350, System.Threading.Timeout.Infinite);
    }

    private void LoadInstruments(object m, EventArgs v)
    {
      if (this.InvokeRequired)
      {
        // This runs off the UI thread when a timer triggers it, so it re-enters itself through
        // Invoke before touching controls.
        this.Invoke((MethodInvoker) (() => this.LoadInstruments(m, v)));
        return;
      }
      if (this.FormState.bririRio == null || this.FormState.bririRio.Accounts == null || this.FormState.bririRio.Accounts.Count < 1)
        return;
      // Requests use the first account key only.
      string account = this.FormState.bririRio.Accounts.Keys.FirstOrDefault<string>();
      // The grid is cleared before the length check, so a query shorter than two characters leaves
      // it empty.
      this.FormState.superGridControl.PrimaryGrid.Rows.Clear();
      if (this.searchBox.Text.Trim().Length < 2)
        return;
      if (!(this.symbolCombo.SelectedItem is ComboItem selectedItem))
        return;
      string category = selectedItem.Value as string;
      // The grid is batched during the load, and the finally block always pairs this with
      // EndDataUpdate.
      this.FormState.superGridControl.PrimaryGrid.BeginDataUpdate();
      try
      {
        // Results are fetched in pages of 90: the first range is 0 to 89 and the next is 90 to
        // 179.
        int start = 0;
        while (true)
        {
          string range = string.Format(ConditionChecks.LookupString(936482733, 5, typeof (InstrumentRow)), (object) start, (object) (start + 90 - 1));
          string request;
          // With an empty category the request carries no category argument.
          if (string.IsNullOrEmpty(category))
            request = string.Format(NewOrderRequest.DecodeText(571110879, 11L, 6), (object) NewOrderRequest.DecodeText(571110634, 6L, 3), (object) account, (object) this.searchBox.Text.Trim(), (object) range);
          else
            request = string.Format(StreamingSerializers.ResolveLookupCharString(823496665, '\u009C', 25, 3), (object) NewOrderRequest.DecodeText(571110637, 2L, 4), (object) account, (object) this.searchBox.Text.Trim(), (object) range, (object) category);
          string response = this.FormState.bririRio.SendRequest(request);
          // An empty reply ends paging.
          if (string.IsNullOrEmpty(response))
            break;
          try
          {
            InstrumentsResponseModel runRecord;
            try
            {
              runRecord = JsonConvert.DeserializeObject<InstrumentsResponseModel>(response);
            }
            catch (Exception ex)
            {
              // A reply that fails to parse is logged and becomes null, which stops the loop
              // below.
              runRecord = (InstrumentsResponseModel) null;
              NewOrderRequest.GetLogger(823, 807).Error(ex);
            }
            if (runRecord == null || runRecord.instrumentsCollection == null || runRecord.instrumentsCollection.instruments == null)
              break;
            foreach (InstrumentModel instrument in runRecord.instrumentsCollection.instruments)
            {
              if (instrument == null)
                continue;
              // The merge function returns the existing value, so the first model seen for an id
              // is kept.
              BririRio.Instruments.AddOrUpdate(instrument.id, instrument, (Func<string, InstrumentModel, InstrumentModel>) ((key, existing) => existing));
              string type;
              if (!SymbolPickerWindow.SymbolNames.TryGetValue(instrument.type, out type) || string.IsNullOrEmpty(type))
                type = instrument.type;
              string name;
              if (!SymbolPickerWindow.CodeLabels.TryGetValue(instrument.marketIdentificationCode, out name))
                name = instrument.marketIdentificationCode;
              GridRow gridRow = new GridRow(new object[6]
              {
                (object) instrument.name,
                (object) name,
                (object) instrument.symbol,
                (object) instrument.isincode,
                (object) type,
                (object) instrument.currency
              })
              {
                Tag = (object) instrument
              };
              this.FormState.superGridControl.PrimaryGrid.Rows.Add((GridElement) gridRow);
            }
            // A page shorter than 90 is the last one.
            if (runRecord.instrumentsCollection.instruments.Length < 90)
              break;
          }
          catch (Exception ex)
          {
            // An error while adding rows is logged, and the next page is still requested.
            Logger.DFRalvezo.Error(ex);
          }
          start += 90;
        }
      }
      catch (Exception ex)
      {
        Logger.DFRalvezo.Error(ex);
      }
      finally
      {
        this.FormState.superGridControl.PrimaryGrid.EndDataUpdate();
      }
    }
  }
}

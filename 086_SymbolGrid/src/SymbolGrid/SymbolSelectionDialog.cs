/*
 * Builds a dialog where the user picks a symbol, either from a grid on the first tab or through an
 * editor on the second, plus a deposit and an account taken from the bank object passed to the
 * constructor. The constructor fills the deposit, account and host combo boxes and puts the grid
 * panel and editor into the two tab panels. It gives both the same factory delegate, hooks their
 * events, and waits for the symbol store to finish loading before refreshing the editor. The
 * overridden setters store a flag and then add, insert, remove or select tabs, or pass filter
 * values on to the grid panel. Initialize pushes an existing selection into the editor and grid
 * and restores its deposit and account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using calneVo;

namespace SymbolGrid
{
  internal sealed partial class SymbolSelectionDialog : DataFeed.SymbolSelectionWindow
  {
    #region Members

    private ComboBoxEx            marketComboBox;
    private System.Windows.Forms.Label sectionLabel;
    /// <summary>
    /// Despite its name, this combo box holds the deposits returned by the bank, and its text
    /// decides which accounts RefreshAccounts loads.
    /// </summary>
    private ComboBoxEx            symbolComboBox;
    private ComboBoxEx       accountCombo;
    private System.Windows.Forms.Label   depositLabel;

    private SuperTabControlPanel firstTabPanel;
    private SuperTabControlPanel secondTabPanel;

    /// <summary>
    /// Holds the bank, grid panel, editor, tab control, tabs and components that the methods below
    /// share.
    /// </summary>
    private SelectionPresenter   presenter = new SelectionPresenter ();

    #endregion

    #region Construction

    public SymbolSelectionDialog(Obbeno.Obbeno b)
    {
      InitializeComponent();

      base.DoubleBuffered = true;

      this.CreateControl();

      // Makes sure a window handle exists even if CreateControl did not create one.
      if ( !this.IsHandleCreated )
      {
        this.CreateHandle();
      }

      string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                 SelectionHolder.DecodeString(3, 277568953, null),
                                 SelectionHolder.DecodeString(7, 277568949, null));

      // The icon is set only when the file exists, so a missing file leaves the default icon in
      // place.
      if ( File.Exists(icon) )
      {
        this.Icon = new System.Drawing.Icon(icon);
      }

      this.Text = string.Format(Obbeno.Resources.Obbeno.TitleFormat(), Obbeno.Resources.Obbeno.GetString(2128347108, 4, '«', 5));

      this.presenter.bank = b;

      // With a null bank, the deposit and account lists stay empty and RefreshAccounts is skipped,
      // because it calls into bank.
      if ( this.presenter.bank != null )
      {
        foreach ( string deposit in this.presenter.bank.GetDeposits() )
        {
          this.symbolComboBox.Items.Add(deposit);
        }

        // Index 0 is set only for a non-empty list, because setting SelectedIndex 0 on an empty
        // combo box throws.
        if ( this.symbolComboBox.Items.Count > 0 )
        {
          this.symbolComboBox.SelectedIndex = 0;
        }

        // Called directly with null arguments to load the accounts of the deposit just selected.
        this.RefreshAccounts(null, null);
      }

      this.marketComboBox.Items.Clear();

      foreach ( string host in SymbolStore.Hosts )
      {
        this.marketComboBox.Items.Add(host);
      }

      // Requires SymbolStore.Hosts to yield at least one host, or setting index 0 throws.
      this.marketComboBox.SelectedIndex = 0;

      this.presenter.panel.BackColor               = System.Drawing.Color.Transparent;
      this.presenter.panel.Style.BackColor1.Color    = System.Drawing.Color.Transparent;

      this.presenter.gridPanel = new SymbolGridPanel
      {
        Dock = DockStyle.Fill
      };
      this.firstTabPanel.Controls.Add(this.presenter.gridPanel);

      this.presenter.editor = new SymbolEditor
      {
        Dock = DockStyle.Fill
      };
      this.secondTabPanel.Controls.Add(this.presenter.editor);

      this.presenter.tabControl.TabStripColor
        .Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };

      // Picks a contrasting image colour from the canvas luminance: for example, 200 gives black
      // and 100 gives white. The same line then selects the first tab.
      this.presenter.tabControl
        .TabStripColor
        .ControlBoxDefault
        .Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White; this.presenter.tabControl.SelectedTabIndex = 0;

      // The grid and editor share this one delegate, so both build their context through
      // BuildOrderRequest.
      System.Func<SymbolStore.SymbolContext> func = this.BuildOrderRequest;

      if ( this.presenter.gridPanel != null )
      {
        this.presenter.gridPanel.StateChanged += new EventHandler(this.OnOkClicked);
        this.presenter.gridPanel.ModelFactory = func;
      }

      if ( this.presenter.editor != null )
      {
        this.presenter.editor.CancelRequested += new EventHandler(this.OnCancelClicked);
        this.presenter.editor.SymbolSelected += new EventHandler(this.OnSelectionAccepted);
        this.presenter.editor.SymbolFactory = func;
      }

      // Blocks the calling thread, polling every 10 ms, until loading ends, so the editor's combo
      // boxes refresh from loaded data.
      while ( SymbolStore.LoadingFlag.Value )
      {
        Thread.Sleep(10);
      }

      this.presenter.editor?.RefreshComboBoxes();

      base.Shown += new EventHandler(this.OnHelpClicked);
    }

    #endregion

    #region Functions

    protected override void SetSupportMultiple(bool multi)
    {
      this.supportMultiple = multi;

      this.presenter.gridPanel?.SetMultiSelect(multi);
    }

    /// <summary>
    /// Returns early when nothing changes. When set, the first tab is put at index 0 and selected,
    /// and the second is removed. When cleared, only the second tab is appended, and the first is
    /// left as it is.
    /// </summary>
    protected override void SetShowOnlyOptions(bool b)
    {
      if ( b == this.showOnlyOptions )
      {
        return;
      }

      this.showOnlyOptions = b;

      SymbolGridPanel panel = this.presenter.gridPanel;

      panel?.SetVirtualMode(b);

      if ( b )
      {
        if ( !this.presenter.tabControl.Tabs.Contains(this.presenter.firstTab) )
        {
          this.presenter.tabControl.Tabs.Insert(0, this.presenter.firstTab);
        }

        this.presenter.tabControl.SelectedTab = this.presenter.firstTab;

        if ( this.presenter.tabControl.Tabs.Contains(this.presenter.secondTab) )
        {
          this.presenter.tabControl.Tabs.Remove(this.presenter.secondTab);
        }
      }
      else
      {
        if ( !this.presenter.tabControl.Tabs.Contains(this.presenter.secondTab) )
        {
          this.presenter.tabControl.Tabs.Add(this.presenter.secondTab);
        }
      }
    }

    /// <summary>
    /// Mirrors SetShowOnlyOptions with the tabs swapped. When cleared, the first tab is reinserted
    /// at position 0.
    /// </summary>
    protected override void SetShowOnlyCustom(bool b)
    {
      if ( b == this.showOnlyCustom )
      {
        return;
      }

      this.showOnlyCustom = b;

      if ( b )
      {
        if ( !this.presenter.tabControl.Tabs.Contains(this.presenter.secondTab) )
        {
          this.presenter.tabControl.Tabs.Add(this.presenter.secondTab);
        }

        this.presenter.tabControl.SelectedTab = this.presenter.secondTab;

        if ( this.presenter.tabControl.Tabs.Contains(this.presenter.firstTab) )
        {
          this.presenter.tabControl.Tabs.Remove(this.presenter.firstTab);
        }
      }
      else
      {
        if ( !this.presenter.tabControl.Tabs.Contains(this.presenter.firstTab) )
        {
          this.presenter.tabControl.Tabs.Insert(0, this.presenter.firstTab);
        }
      }
    }

    protected override void SetShowOnlyPredefined(bool b)
    {
      if ( b == this.showOnlyPredefined )
      {
        return;
      }

      base.SetShowOnlyPredefined(b);

      if ( b )
      {
        this.presenter.tabControl.SelectedTab = this.presenter.firstTab;

        if ( this.presenter.tabControl.Tabs.Contains(this.presenter.secondTab) )
        {
          this.presenter.tabControl.Tabs.Remove(this.presenter.secondTab);
        }
      }
      else
      {
        if ( !this.presenter.tabControl.Tabs.Contains(this.presenter.secondTab) )
        {
          // Inserting at index 1 needs at least one tab already present in the strip.
          this.presenter.tabControl.Tabs.Insert( 1, this.presenter.secondTab);
        }
      }
    }

    protected override void SetFilterCategory( int b)
    {
      if ( b == this.filterCategory )
      {
        return;
      }

      base.SetFilterCategory(b);

      // The category number is passed to the grid as the row to select.
      this.presenter.gridPanel?.SetSelectedRow(b); 
    }

    protected override void SetFilterCategories(IList<int> b)
    {
      // Null counts as equal to a null or empty current list, but an empty non-null list against a
      // null current list still passes through.
      if ( b == null && ( this.filterCategories == null || this.filterCategories.Count < 1 ) )
      {
        return;
      }

      // Compares as sets, ignoring order and duplicates: for example, {1,2} against {2,1,1} counts
      // as unchanged and returns.
      if ( b != null && this.filterCategories != null
           && b.All(category => this.filterCategories.Contains(category))
           && this.filterCategories.All(category => b.Contains(category)) )
      {
        return;
      }

      base.SetFilterCategories(b);

      this.presenter.gridPanel?.ApplyRowFilter(b);
    }

    public override void Initialize(DataFeed.SymbolSelection selection)
    {
      // The editor and grid receive the selection even when it is null. The deposit and account
      // are restored only when order parameters exist.
      this.presenter.editor?.DisplaySymbol(selection);
      this.presenter.gridPanel?.SelectSymbol(selection); 

      if ( selection?.BrokerOrderParameters == null )
      {
        return;
      }

      int l = this.symbolComboBox.Items.IndexOf(selection.BrokerOrderParameters.Deposit);

      // A deposit or account missing from its list leaves that combo box's current selection
      // unchanged.
      if ( l >= 0 )
      {
        this.symbolComboBox.SelectedIndex = l;
      }

      int v = this.accountCombo.Items.IndexOf(selection.BrokerOrderParameters.Account);

      if ( v < 0 )
      {
        return;
      }

      this.accountCombo.SelectedIndex = v;
    }

    private void RefreshAccounts(object sender, EventArgs e)
    {
      string text = this.symbolComboBox.Text;

      // The list is rebuilt from scratch for the current deposit text. If the bank returns no
      // accounts, no entry is selected.
      this.accountCombo.Items.Clear();

      foreach ( string account in this.presenter.bank.GetAccounts(text) )
      {
        this.accountCombo.Items.Add(account);
      }

      if ( this.accountCombo.Items.Count <= 0 )
      {
        return;
      }

      this.accountCombo.SelectedIndex = 0;
    }

    protected override void Dispose(bool b)
    {
      if ( b )
      {
        // The presenter's component container is disposed only on an explicit dispose, before the
        // base class cleans up.
        IContainer components = this.presenter.components;

        if ( components != null )
        {
          components.Dispose();
        }
      }

      base.Dispose(b);
    }

    #endregion
  }
}

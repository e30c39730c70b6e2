/*
 * Builds a symbol-selection window over a root directory and fills two filter combo boxes from a
 * MySQL database. The constructor wires the Load and FormClosed handlers and runs the designer
 * setup. It then sets colours and button states, seeds a portfolio with the root directory, loads
 * the combo boxes, reloads the directory tree for the given periodicity and finally runs the
 * post-loading actions, in that order. Most column accessors read and write a shared controlStore,
 * which also holds the feed, the root path and flags used elsewhere in the class. Selecting a node
 * through NodoSelezionato toggles the help button.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Rendering;
using DataFeed;
using torraNix;
using beeUI;
using MetaStockDataFeed.My.Resources;
using MySql.Data.MySqlClient;
namespace MetaStockDataFeed
{
  public partial class MetastockImporter_ : SymbolSelectionWindow
  {
    /// <summary>
    /// Synchronized locks the whole instance for the call, so concurrent setters on this window run
    /// one at a time; the getters take no lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetNodeConnector(DevComponents.AdvTree.NodeConnector e)
    {
      controlStore.TreeNodeConnector = e;
    }

    internal virtual DevComponents.DotNetBar.ElementStyle GetElementStyle()
    {
      return controlStore.CellStyle;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetElementStyle(DevComponents.DotNetBar.ElementStyle e)
    {
      controlStore.CellStyle = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetPrimaryColumn()
    {
      return controlStore.ColumnHeaderName;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetPrimaryColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      controlStore.ColumnHeaderName = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetSecondaryColumn()
    {
      return controlStore.ColumnHeaderValue;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetSecondaryColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      controlStore.ColumnHeaderValue = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetTertiaryColumn()
    {
      return controlStore.ColumnHeaderDate;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetTertiaryColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      controlStore.ColumnHeaderDate = e;
    }

    /// <summary>
    /// This pair reads and writes the TimeFrameColumn field rather than controlStore, as do the
    /// description, date and period pairs with their own fields.
    /// </summary>
    internal virtual DevComponents.AdvTree.ColumnHeader GetSymbolColumn()
    {
      return TimeFrameColumn;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetSymbolColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      TimeFrameColumn = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetQuaternaryColumn()
    {
      return controlStore.ColumnHeaderPrice;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetQuaternaryColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      controlStore.ColumnHeaderPrice = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetDescriptionColumn()
    {
      return codeColumn;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetDescriptionColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      codeColumn = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetDateColumn()
    {
      return IdaDateColumn;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetDateColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      IdaDateColumn = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetPeriodColumn()
    {
      return periodColumn;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetPeriodColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      periodColumn = e;
    }

    internal virtual DevComponents.AdvTree.ColumnHeader GetVolumeColumn()
    {
      return controlStore.ColumnHeaderVolume;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void SetVolumeColumn(DevComponents.AdvTree.ColumnHeader e)
    {
      controlStore.ColumnHeaderVolume = e;
    }

    /// <summary>
    /// Returns whatever controlStore.Portfolio holds; the constructor replaces it with a new group
    /// containing the root directory.
    /// </summary>
    public PortfolioGroup PortfolioGroup
    {
      get
      {
        return controlStore.Portfolio;
      }
    }

    /// <summary>
    /// Convenience overload that asks for every periodicity and always enables multiple selection.
    /// </summary>
    public MetastockImporter_(IDataFeed dataFeed, string RootDirectory, bool isSymbolSelectionWindows) : this(dataFeed, RootDirectory, unchecked(Periodicity.All), isSymbolSelectionWindows, true)
    {
    }

    public MetastockImporter_(IDataFeed dataFeed, string RootDirectory, Periodicity TF, bool isSymbolSelectionWindows, bool SupportMultiple)
    {
      // Both Load handlers run in subscription order, so OnSearchPanelPaint runs before OnLoad.
      Load += OnSearchPanelPaint;
      FormClosed += OnFormClosed;
      Load += OnLoad;
      controlStore.FeedSource = null;
      controlStore.SymbolText = string.Empty;
      controlStore.IsMultiLeg = false;
      isImporting = false;
      currentDirectory = string.Empty;
      currentFilter = string.Empty;
      controlStore.IsChartVisible = false;
      InitializeComponent();
      controlStore.IsChartVisible = true;
      // Multiple selection is applied both to the window and to the symbol tree, so the tree's
      // MultiSelect follows the SupportMultiple argument.
      base.SupportMultiple = SupportMultiple;
      get_SymbolTree().MultiSelect = SupportMultiple;
      controlStore.IsChartVisible = false;
      isInitialized = false;
      controlStore.FeedSource = dataFeed;
      // The Apply button starts disabled; the help button is disabled below and is only re-enabled
      // when NodoSelezionato receives a node.
      get_ApplyButton().Enabled = false;
      // In symbol-selection mode the OK button also gets a localized caption.
      controlStore.IsMultiLeg = isSymbolSelectionWindows;
      if (isSymbolSelectionWindows)
      {
        get_OkButton().Text = global::MetaStockDataFeed.My.Resources.MetaStockDataFeed.LocalizedString09();
      }
      // The period column sizes itself to its content while the volume column keeps a fixed width.
      GetPeriodColumn().Width.AutoSize = true;
      GetVolumeColumn().Width.AutoSize = false;
      get_HelpButton().Enabled = false;
      MetastockDataPreview.SetPanelCanvasColor(get_OptionsPanel(), MetastockDataPreview.TagPerPoints.PickColor(437, 'Ǒ'), 724, 'ʚ');
      immaginiBottoni.SetGroupPanelColors(get_OptionsPanel(), MetastockDataPreview.TagPerPoints.PickColor(852, '\u0330'), 534, 534);
      get_MainLayout().BackColor = MetastockDataPreview.TagPerPoints.PickColor(224, '\u0084');
      get_FooterLayout().BackColor = MetastockDataPreview.TagPerPoints.PickColor(921, 'Ͻ');
      get_ButtonLayout().BackColor = Color.Transparent;
      get_ContentLayout().BackColor = Color.Transparent;
      get_PathTextBox().Text = string.Empty;
      // SymbolText must hold the root before ReloadDirectory below, because the two-argument
      // overload reads the directory from it.
      controlStore.SymbolText = RootDirectory;
      controlStore.Portfolio = new PortfolioGroup();
      controlStore.Portfolio.add(RootDirectory, true, true);
      base.Icon = Icon.FromHandle(ResourceStrings.GetImage().GetHicon());
      periodicity = TF;
      // The combo boxes are filled before the directory reload, and loading is cleared only after
      // both steps. An exception from either step leaves the constructor, so the window is never
      // built.
      LoadSymbolsFromDatabase();
      ReloadDirectory(TF, this.SupportMultiple);
      loading.Value = false;
      RunPostLoadingActions();
    }

    /// <summary>
    /// Runs two queries on one connection. For each row, column 0 (an int) becomes the item value
    /// and column 1 (a string) the display text. Each combo box then gets a localized catch-all
    /// item with value -1, which is selected.
    /// </summary>
    private void LoadSymbolsFromDatabase()
    {
      using (MySqlConnection conn = UiHelpers.OpenConnection(default(SymbolManagerConnector.Connection.ForcedDBPermissions), UiHelpers.DecryptString(1550766460, 4, null, null), 0L, 844, 771))
      {
        try
        {
          get_IntervalComboBox().Items.Clear();
          // The query text is assembled from a stored command string and the user database filter.
          string cmdtext = immaginiBottoni.FormatText<object, string>(UiHelpers.DecryptString(1550766463, 0, null, null), ResourceStrings.GetUserDbFilter(638, 'Ȃ'), 113, 48);
          using (MySqlCommand command = new MySqlCommand(cmdtext, conn))
          {
            using (MySqlDataReader reader = command.ExecuteReader())
            {
              while (reader.Read())
              {
                // For example, a row with id 5 and name "X" adds an item shown as "X" whose value
                // is 5.
                ComboItem.AddComboItem(get_IntervalComboBox(), reader.GetString(1), reader.GetInt32(0));
              }
              // The reader must be closed before the second command executes, because a MySQL
              // connection serves only one open reader at a time; the using block would close it
              // anyway.
              reader.Close();
            }
          }
          ComboItem.AddComboItem(get_IntervalComboBox(), global::MetaStockDataFeed.My.Resources.MetaStockDataFeed.LocalizedString13(), -1);
          // Selecting -1 makes the catch-all entry the initial choice even when the query returned
          // rows.
          ComboItem.SetComboItem(get_IntervalComboBox(), -1);

          get_TypeComboBox().Items.Clear();
          cmdtext = immaginiBottoni.FormatText<object, string>(UiHelpers.DecryptString(1550766380, 3, null, null), ResourceStrings.GetUserDbFilter(350, 'Ģ'), 164, 229);
          using (MySqlCommand command = new MySqlCommand(cmdtext, conn))
          {
            using (MySqlDataReader reader = command.ExecuteReader())
            {
              while (reader.Read())
              {
                ComboItem.AddComboItem(get_TypeComboBox(), reader.GetString(1), reader.GetInt32(0));
              }
              reader.Close();
            }
          }
          ComboItem.AddComboItem(get_TypeComboBox(), global::MetaStockDataFeed.My.Resources.MetaStockDataFeed.LocalizedString12(), -1);
          ComboItem.SetComboItem(get_TypeComboBox(), -1);
        }
        finally
        {
          // The finally block closes the connection on success and on failure before the using
          // block disposes it; query exceptions still propagate to the caller.
          if (conn != null)
          {
            conn.Close();
          }
        }
      }
    }

    /// <summary>
    /// Reloads from controlStore.SymbolText, the root directory stored by the constructor.
    /// </summary>
    public void ReloadDirectory(Periodicity TF, bool SupportMultiple)
    {
      ReloadDirectory(controlStore.SymbolText, TF, SupportMultiple);
    }

    /// <summary>
    /// The setter keeps the help button enabled only while a node is selected; assigning null
    /// disables it.
    /// </summary>
    public DevComponents.AdvTree.Node NodoSelezionato
    {
      get
      {
        return selectedNode;
      }
      set
      {
        selectedNode = value;
        if (value == null)
        {
          get_HelpButton().Enabled = false;
        }
        else
        {
          get_HelpButton().Enabled = true;
        }
      }
    }
  }
}

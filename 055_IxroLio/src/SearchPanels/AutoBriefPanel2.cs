/*
 * A user control for choosing an auto-brief component and a security. The constructor fills the
 * component combo from the enum's values, selects the first one and then disables the combo, so
 * only code can change the component. Clicking the security button checks whether that component
 * has a full chain, then opens the selector of the current security's data feed. The first
 * returned symbol is kept unless the component needs a time series and the symbol can't chart
 * history. The chosen symbol is stored in the button's Tag, and its name is shown in a label.
 */
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.UI.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SearchPanels;

internal sealed partial class AutoBriefPanel2 : UserControl
{
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AutoBriefData.AutoBriefComponent SelectedComponent
    {
        get => (AutoBriefData.AutoBriefComponent)SymbolSelectorPanel.GetComboSelection(_cbComponent, 0, 606, 588);
        // Items are keyed by the enum's integer value, the same value the constructor stores with
        // each item.
        set => Resources.SetComboItem(_cbComponent, (int)value, 'ʗ', 667);
    }

    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SymbolSelection SelectedSymbol
    {
        // The button's Tag is the only store for the selection; a Tag that isn't a SymbolSelection
        // reads as null.
        get => _btnSelectSecurity.Tag as SymbolSelection;
        set
        {
            _btnSelectSecurity.Tag = value;
            // Setting null also clears the label.
            _lblSecurityName.Text = value?.Name;
        }
    }

    public AutoBriefPanel2()
    {
        InitializeComponent();

        _lblSecurityName.Text = string.Empty;

        _cbComponent.BeginUpdate();
        _cbComponent.Items.Clear();
        foreach (AutoBriefData.AutoBriefComponent valCmp in calneVo.Extensions.GetEnumValues<AutoBriefData.AutoBriefComponent>())
        {
            var key = calneVo.Extensions.EnumToString(valCmp);
            ReferenceLegEditor.AddComboItem(_cbComponent, key, (int)valCmp, 225, 191);
        }
        // Skipping an empty list avoids setting index 0, which would throw.
        if (_cbComponent.Items.Count > 0)
            _cbComponent.SelectedIndex = 0;
        _cbComponent.EndUpdate();
        _cbComponent.Enabled = false;
        _btnSelectSecurity.Click += _btnSelectSecurityClicked;
    }

    private void _btnSelectSecurityClicked(object sender, EventArgs e)
    {
        // If a component has no entry in the full-chain map, the click does nothing.
        if (!AutoBriefData.AutoBriefComponentFullChain.TryGetValue(this.SelectedComponent, out var hasFullChain))
            return;

        // selected security by the user
        var security = this.SelectedSymbol;

        if (ImagePreviewControl.GetDataFeed(security, 62, 91) is not IDataFeed feed)
            return;

        // Components without a full chain open the feed's selector with historical charting enabled.
        // Full-chain components use the default flags.
        var flags = !hasFullChain ? SymbolSelectionFlags.GettingHistoricalChartEnabled : default(SymbolSelectionFlags);
        var selections = feed.SelectSymbols(flags, security, null);
        // If the selector returns null or no symbols, the previous selection stays.
        if (selections == null || selections.Count < 1)
            return;

        var selected = selections[0];
        if (selected == null)
            return;

        // For example, a component that is not full-chain and a chosen symbol with
        // CanHaveHistoricalChart false show a message and keep the old selection.
        if (!hasFullChain && !selected.CanHaveHistoricalChart)
        {
            SearchEditorPanel.ShowMessageForm<string, string, IWin32Window>(IxroLio.Localization.Localizer.Keys.SelectedSecurityIsNotATimeSeries,
                                        SearchResultsGrid.LookupString(4, null, 231280759), true, null, 747, 'ʚ');
            return;
        }

        this.SelectedSymbol = selected;
    }

    internal sealed class DesignerComponents
    {
        internal Guid componentId;
        internal IContainer components;
        internal DevComponents.DotNetBar.PanelEx panel;
        internal IxroLio.Search.UI.DesignControls.CtlPayoffPreview payoffPreview;
        internal DevComponents.DotNetBar.ExpandableSplitter splitter;
        internal ContextMenuStrip contextMenu;
        internal ToolStripMenuItem menuItemPrimary;
        internal ToolStripMenuItem menuItemSecondary;
        internal ToolStripSeparator menuSeparator;
        internal ToolStripMenuItem menuItemTertiary;
    }
}

/*
 * Shows one symbol selection in a label between two buttons. The confirm button asks a data feed
 * for a multi-select symbol pick and keeps only the first result. Assigning CurrentSelection
 * stores the value in SelectionControl and refreshes the label, so every change goes through that
 * setter. The cancel button leaves the selection as it is and only raises the selection-changed
 * notification.
 */
using DataFeed;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SearchPanels;

internal sealed partial class SymbolSelectionForm : SymbolSelectorPanel
{
    private Label selectionLabel;

    /// <summary>
    /// Created in the constructor; Dispose releases its Components only when disposing is true and
    /// Components is not null.
    /// </summary>
    private SymbolGridPanel.ComponentHolder componentHolder;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override SymbolSelection CurrentSelection
    {
        get
        {
            return SelectionControl;
        }
        set
        {
            SelectionControl = value;
            // Runs on every assignment, including null, so the label never shows text from an
            // earlier selection.
            UpdateSelectionLabel();
        }
    }

    public SymbolSelectionForm()
    {
        componentHolder = new SymbolGridPanel.ComponentHolder();
        InitializeComponent();
        selectionLabel.Text = SearchResultsGrid.LookupString(8, null, 231280690);
        CancelButton.Click += OnCancelButtonClick;
        ConfirmButton.Click += OnSelectSymbolsClick;
    }

    private void UpdateSelectionLabel()
    {
        Label obj = selectionLabel;
        SymbolSelection symbolSelection = CurrentSelection;
        string text;
        if (symbolSelection == null)
        {
            text = null;
        }
        else
        {
            // If the selection is null or this returns null, the looked-up default string below is
            // shown instead.
            text = TableLayoutHelper.GetSelectionText(symbolSelection, 117, 61);
        }
        if (text == null)
        {
            text = SearchResultsGrid.LookupString(2, null, 231280696);
        }
        obj.Text = text;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (componentHolder.Components != null)
            {
                componentHolder.Components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(SymbolSelectionForm));
        this.LayoutPanel = new global::beeUI.beeTableLayoutPanel();
        this.ConfirmButton = new global::DevComponents.DotNetBar.ButtonX();
        this.selectionLabel = new global::System.Windows.Forms.Label();
        this.CancelButton = new global::DevComponents.DotNetBar.ButtonX();
        this.LayoutPanel.SuspendLayout();
        base.SuspendLayout();
        this.LayoutPanel.ColumnCount = 3;
        this.LayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 50f));
        this.LayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 100f));
        this.LayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
        this.LayoutPanel.Controls.Add(this.ConfirmButton, 1, 0);
        this.LayoutPanel.Controls.Add(this.selectionLabel, 2, 0);
        this.LayoutPanel.Controls.Add(this.CancelButton, 0, 0);
        this.LayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.LayoutPanel.Location = new global::System.Drawing.Point(0, 0);
        this.LayoutPanel.Name = "groupPanelFilters";
        this.LayoutPanel.RowCount = 1;
        this.LayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
        this.LayoutPanel.Size = new global::System.Drawing.Size(554, 30);
        this.LayoutPanel.TabIndex = 0;
        this.ConfirmButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
        this.ConfirmButton.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.ConfirmButton.Location = new global::System.Drawing.Point(53, 3);
        this.ConfirmButton.Name = "btnSearchWithPortfolio";
        this.ConfirmButton.Size = new global::System.Drawing.Size(94, 24);
        this.ConfirmButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.ConfirmButton.TabIndex = 2;
        this.ConfirmButton.Text = global::IxroLio.Search.UI.AutoBrief2.CtlCollectionEditor.ResolveText(typeof(global::SearchPanels.LegEditorControl3.AddLegHandler), 2121843650, null, 6);
        this.selectionLabel.AutoSize = true;
        this.selectionLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.selectionLabel.Location = new global::System.Drawing.Point(153, 0);
        this.selectionLabel.Name = "lblSymbolList";
        this.selectionLabel.Size = new global::System.Drawing.Size(398, 30);
        this.selectionLabel.TabIndex = 1;
        this.selectionLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
        this.CancelButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
        this.CancelButton.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("CtlMultiSymbol.dg.Image");
        this.CancelButton.Location = new global::System.Drawing.Point(3, 3);
        this.CancelButton.Name = "btnImport";
        this.CancelButton.Size = new global::System.Drawing.Size(44, 23);
        this.CancelButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.CancelButton.TabIndex = 1;
        this.CancelButton.Tooltip = global::SearchPanels.SearchMainForm.ResolveString('â', 4, 956786258, 15L);
        base.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 14f);
        base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        base.Controls.Add(this.LayoutPanel);
        this.Font = new global::System.Drawing.Font(global::SearchPanels.TableLayoutHelper.ResolveString(null, 1911053967, 2), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
        base.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
        base.Name = "CtlMultiSymbol";
        base.Size = new global::System.Drawing.Size(554, 30);
        this.LayoutPanel.ResumeLayout(false);
        this.LayoutPanel.PerformLayout();
        base.ResumeLayout(false);
    }

    private void OnCancelButtonClick(object sender, EventArgs e)
    {
        // CurrentSelection is not cleared here, so listeners receive the notification with the
        // selection unchanged.
        RaiseSelectionChanged();
    }

    private void OnSelectSymbolsClick(object sender, EventArgs e)
    {
        // If no data feed is returned, the null-conditional makes selections null and the method
        // returns without any change.
        List<SymbolSelection> selections = CtlAutoBriefRunning.GetDataFeed(CtlCollectionEditor.ResolveText(typeof(CtlConversionStrategySearch), 2121843708, null, 1), 183, 224)?.SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null);
        if (selections == null)
        {
            return;
        }

        // An empty pick keeps the current selection; with several picks, only index 0 is used.
        if (selections.Count < 1)
        {
            return;
        }

        // Assigns through CurrentSelection so its setter refreshes the label via UpdateSelectionLabel.
        CurrentSelection = selections[0];
    }

    /// <summary>
    /// Holds a strategy, a grid panel and a splitter as plain fields, with no behaviour of its own.
    /// </summary>
    internal sealed class ControlBag
    {
        internal SearchMasterStrategy SearchStrategy;

        internal SymbolGridPanel Model;

        internal global::DevComponents.DotNetBar.ExpandableSplitter Splitter;
    }
}

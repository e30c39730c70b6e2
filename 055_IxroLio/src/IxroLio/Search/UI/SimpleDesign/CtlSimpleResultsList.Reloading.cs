/*
 * Sizes the split layout, forwards a set of reload and selection events to a few shared
 * operations, and provides small static generic helpers that touch single members of grid, ribbon,
 * chart, editor and search objects. The static constructor runs the resource hook once, before the
 * class is first used. The resize handler sets the grid height and then the footer width from the
 * control's current size. Every reload or selection handler forwards to exactly one method, so
 * several events share the same work. None of the helpers reads its reserved parameters, so
 * callers may pass any values there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using calneVo;
using beeScriptEditor;
using beeUI;
using SearchPanels;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {
        [System.Security.SecuritySafeCritical]
        static CtlSimpleResultsList()
        {
            // The runtime runs a static constructor once per application domain, before the first
            // instance is created or any static member is referenced, so the hook is in place
            // before any instance code runs.
            ExpiryOptionsPanel.HookResourceResolve();
        }

        /// <summary>
        /// The grid height comes from half of a size height passed through RoundValue with two
        /// fixed bounds. The footer takes half the width left after the splitter.
        /// </summary>
        private void ResizeSplitPanel(object sender, EventArgs e)
        {
            beeSuperGrid grid = viewState.Grid;
            Size size = CheckBoxHelper.GetSize<Control>(this, '͡', 'ʹ');
            CtlDesigner.SetHeight<Control>(grid, (int)SearchResultsView.RoundValue(CtlSearchResultsList.GetSizeHeight(ref size, 'ř', 355) * 0.5, 526, 623), '̕', '̉');

            Panel panel = footerPanel;
            size = CheckBoxHelper.GetSize<Control>(this, 'έ', 'θ');
            // Math.Round rounds halves to the nearest even number: a width of 801 with a 6-pixel
            // splitter gives 397.5, which becomes 398, while 799 gives 396.5, which becomes 396.
            panel.Width = (int)Math.Round((size.Width - viewState.Splitter.Width) * 0.5);
        }

        /// <summary>
        /// This handler and ReloadResultsAfterUpdate both only recount, so changing
        /// UpdateResultCount changes both.
        /// </summary>
        private void ReloadResults()
        {
            UpdateResultCount();
        }

        private void OnCreateStrategyClick()
        {
            CreateStrategy();
        }

        private void OnDeleteFiltersClick()
        {
            DeleteSelectedFilters();
        }

        /// <summary>
        /// Every ReloadFilters variant, whether for edit, reset, sort, group, add or remove, reruns
        /// the same FilterResults pass, so sorting or grouping also refilters.
        /// </summary>
        private void ReloadFiltersOnEdit()
        {
            FilterResults();
        }

        private void ReloadFilters()
        {
            FilterResults();
        }

        /// <summary>
        /// Rebuilding the list here only re-sorts and does not refilter.
        /// </summary>
        private void RebuildResultList()
        {
            SortResults();
        }

        private void ReloadResultsAfterUpdate()
        {
            UpdateResultCount();
        }

        /// <summary>
        /// All three selection-state handlers only reapply the grid layout, whether the selection
        /// changed or was cleared.
        /// </summary>
        private void UpdateSelectionState()
        {
            ApplyGridLayout();
        }

        private void UpdateSelectionStateOnChange()
        {
            ApplyGridLayout();
        }

        private void UpdateSelectionStateOnClear()
        {
            ApplyGridLayout();
        }

        private void ReloadFiltersOnReset()
        {
            FilterResults();
        }

        private void ReloadFiltersOnSort()
        {
            FilterResults();
        }

        private void ReloadFiltersOnGroup()
        {
            FilterResults();
        }

        private void ReloadFiltersOnAdd()
        {
            FilterResults();
        }

        private void ReloadFiltersOnRemove()
        {
            FilterResults();
        }

        /// <summary>
        /// Each helper constrains T0 to one concrete type and acts on that argument alone, so the
        /// call resolves statically. The reserved arguments have no effect.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetProgressValue<T0>(T0 progressBar, int value, char reserved1, short reserved2)
            where T0 : ProgressBarX
        {
            progressBar.Value = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRowHeaderWidth<T0>(T0 panel, int width, char reserved1, short reserved2)
            where T0 : GridPanel
        {
            panel.RowHeaderWidth = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowTreeButton<T0>(T0 container, bool show, int reserved1, short reserved2)
            where T0 : GridContainer
        {
            container.ShowTreeButton = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddToolStripItems<T0>(T0 items, ToolStripItem[] toAdd, char reserved1, int reserved2)
            where T0 : ToolStripItemCollection
        {
            items.AddRange(toAdd);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSplitterColors<T0>(T0 splitter, Color color, int reserved1, short reserved2)
            where T0 : ExpandableSplitter
        {
            // One color serves both hot states, so hovering the splitter and its expand fill look
            // the same.
            splitter.HotBackColor = color;
            splitter.HotExpandFillColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColumnOptions<T0>(T0 column, bool enabled, int reserved1, short reserved2)
            where T0 : GridColumn
        {
            // One flag turns on or off both cell editing and header markup for the column.
            column.AllowEdit = enabled;
            column.EnableHeaderMarkup = enabled;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetStrategyFileName<T0>(T0 info, char reserved1, int reserved2)
            where T0 : SearchResultStrategyInfo
        {
            return info.FileName;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GetItemChecked<T0>(T0 item, int reserved1, short reserved2)
            where T0 : ListViewItem
        {
            return item.Checked;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetNumBestResults<T0>(T0 parameters, int numBestResults, int reserved1, int reserved2)
            where T0 : SearchStrategyAdminParameters
        {
            // This writes straight into the parameters object passed in, so the change is seen by
            // anyone holding the same object, such as the one GetAdminParameters returns.
            parameters.NumBestResults = numBestResults;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetToolsTreeBarVisible<T0>(T0 editor, bool visible, int reserved1, short reserved2)
            where T0 : torleDexScriptEditor
        {
            editor.TootlsTreepBarVisible = visible;
        }

        [System.Security.SecuritySafeCritical]
        internal static SearchStrategyAdminParameters GetAdminParameters<T0>(T0 strategy, short reserved1, char reserved2)
            where T0 : SearchStrategy
        {
            return strategy.AdminParameters;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetLabelFormat<T0>(T0 labelStyle, int reserved1, int reserved2)
            where T0 : Charting.LabelStyle
        {
            return labelStyle.Format;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderWidth<T0>(T0 properties, int width, int reserved1, char reserved2)
            where T0 : Charting.DataPointCustomProperties
        {
            properties.BorderWidth = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static long DecrementLong<T0>(T0 counter, char reserved1, short reserved2)
            where T0 : ThreadSafeLong
        {
            // The result is whatever the counter's Decrement returns. Nothing here adjusts it.
            return counter.Decrement();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedDockItem<T0, T1>(T0 bar, T1 item, short reserved1, char reserved2)
            where T0 : Bar
            where T1 : DockContainerItem
        {
            // T1 is constrained to DockContainerItem, so only dock container items can be selected
            // on the bar.
            bar.SelectedDockContainerItem = item;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetQatRemoveText<T0, T1>(T1 localization, T0 text, short reserved1, short reserved2)
            where T0 : class
            where T1 : RibbonLocalization
        {
            // Casting through object to string throws InvalidCastException when text is a
            // non-string object, while null passes through and clears the text.
            localization.QatRemoveItemText = (string)(object)text;
        }
    }
}

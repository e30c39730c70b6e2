/*
 * Edits the legs of a search strategy in a grid-based control. It reads the selected leg from each
 * selected row's Tag, sizes its panels as fixed fractions of the client area, and loads a
 * strategy's filters, sort items and admin parameters into the bound editors before refreshing the
 * view. InitializeLegEditors overlays a SearchSettingsPanel and disables editing. When that panel
 * reports its settings applied, OnPreviewRefresh queues the panel's removal, turns editing back on
 * and redraws the preview text and payoff chart.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Search.UI.SimpleDesign;
using System.Reflection;
using IxroLio.Search.UI.Controls;
using DevComponents.DotNetBar.Rendering;
using beeUI;

#pragma warning disable
namespace SearchPanels
{
    internal sealed partial class LegEditorControl3 : UserControl
    {
        /// <summary>
        /// Returns the first selected row whose Tag is a SearchLeg, skipping null rows and rows
        /// tagged with anything else; null means no such row or no selection collection at all.
        /// </summary>
        private SearchLeg FindSelectedLeg()
        {
            SelectedElementCollection selectedRows = resultsGrid.PrimaryGrid.GetSelectedRows();
            if (selectedRows == null)
            {
                return null;
            }
            foreach (GridRow row in selectedRows)
            {
                if (row == null)
                {
                    continue;
                }
                if (!(row.Tag is SearchLeg leg))
                {
                    continue;
                }
                return leg;
            }
            return null;
        }

        /// <summary>
        /// Rewrites the leg's ReferenceLeg through legMap, e.g. a map {'A'→'C'} turns reference 'A'
        /// into 'C'; an unmapped character, a null leg or a null map leaves it unchanged.
        /// </summary>
        private void ResolveReferenceLeg(SearchReferenceLeg leg, Dictionary<char, char> legMap)
        {
            if (leg != null && legMap != null && legMap.ContainsKey(leg.ReferenceLeg))
            {
                leg.ReferenceLeg = legMap[leg.ReferenceLeg];
            }
        }

        private void OnResultsRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            if (e == null || e.GridRow == null)
            {
                return;
            }
            // The row must be made active before EditLeg, so the double-clicked row is the one
            // edited rather than an earlier selection.
            resultsGrid.PrimaryGrid.SetActiveRow(e.GridRow);
            EditLeg();
        }

        private void LayoutControls(object sender, EventArgs e)
        {
            int height;
            // When bindings.Ⴓ is shown it takes its own share of the height. With a client height
            // of 500, leftPanel 100 and splitter 4: payoffPreview = round(396×0.6) = 238, Ⴓ = 242,
            // and bottomPanel = round((500−100−4−242)×0.6) = round(92.4) = 92.
            if (CtlDesigner.IsAdmin(689, 690))
            {
                bindings.Ⴓ.Visible = true;
                height = ClientSize.Height;
                height -= leftPanel.Height;
                height -= detailSplitter.Height;
                height = (int)Math.Round(height * 0.6);
                payoffPreview.Height = height;
                bindings.Ⴓ.Height = height + detailSplitter.Height;
                height = ClientSize.Height;
                height -= leftPanel.Height;
                height -= detailSplitter.Height;
                height -= bindings.Ⴓ.Height;
                height = (int)Math.Round(height * 0.6);
                bottomPanel.Height = height;
            }
            else
            {
                bindings.Ⴓ.Visible = false;
                height = ClientSize.Height;
                height -= ((Control)leftPanel).Height;
                height -= ((Control)detailSplitter).Height;
                // Math.Round here rounds midpoint values to the nearest even integer, so 237.5
                // becomes 238 and 236.5 becomes 236.
                height = (int)Math.Round(height * 0.6);
                ((Control)payoffPreview).Height = height;
                ((Control)bottomPanel).Height = height;
            }
            int width = base.ClientSize.Width;
            width -= ((Control)leftSplitter).Width;
            // middlePanel gets half of the width left after the splitter, e.g. (801−5)×0.5 = 398.
            width = (int)Math.Round(width * 0.5);
            ((Control)middlePanel).Width = width;
        }

        private void LoadStrategy(SearchStrategy newStrategy)
        {
            SearchStrategyAdminParameters adminParameters;
            SearchStrategyAdminParameters parameters = null;
            if (newStrategy != null)
            {
                // Admin parameters are fetched only for a non-null strategy; with a null strategy,
                // null is passed to SetSharedParams.
                parameters = CtlSimpleResultsList.GetAdminParameters(newStrategy, 502, 'ǔ');
            }
            adminParameters = parameters;
            Strategy = newStrategy;
            if (newStrategy != null)
            {
                bindings.Ⴅ.Filters = newStrategy.Filters;
                bindings.Ⴀ.SortItems = newStrategy.SortItems;
            }
            else
            {
                bindings.Ⴅ.Filters = null;
                bindings.Ⴀ.SortItems = null;
            }
            bindings.Ⴓ.SetSharedParams(ref adminParameters);
            RefreshView();
        }

        private void SetMasterStrategy(SearchMasterStrategy newMasterStrategy)
        {
            masterStrategy = newMasterStrategy;
            bindings.Ⴓ.ParentMasterStrategy = newMasterStrategy;
        }

        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            object selected;
            selected = FindSelectedLeg();
            // Both items stay disabled unless a row tagged with a SearchLeg is selected.
            exportMenuItem.Enabled = selected is SearchLeg;
            clearMenuItem.Enabled = selected is SearchLeg;
        }

        private void HandleAddClick(object sender, EventArgs e)
        {
            AddNewLeg();
        }

        private void HandleDeleteClick(object sender, EventArgs e)
        {
            EditLeg();
        }

        private void HandleMoveClick(object sender, EventArgs e)
        {
            RebuildLegGrid();
        }

        private void InitializeLegEditors(object sender, EventArgs e)
        {
            LegEditorHost host = new LegEditorHost();
            host.Owner = this;
            // The host is created before this check, but with no strategy the method returns
            // before any panel is shown and before editing is disabled.
            if (Strategy == null)
            {
                return;
            }
            host.Target = new SearchSettingsPanel
            {
                Strategy = Strategy
            };
            host.Target.AddSettingsApplied(new EventHandler(OnPreviewRefresh));
            host.Target.AddCanceled(new EventHandler(host.OnSelectionChanged));
            SearchWizardPanel.AddEventHandler(host.Target, new EventHandler(host.OnValueChanged), 'ɼ', 529);
            // The panel is placed at actionButton's origin, converted into bindings.Ⴜ's
            // coordinates.
            host.Target.Location = SearchResultsView.ConvertPoint(bindings.Ⴜ, SearchResultsView.ConvertPoint(actionButton, new Point(0, 0), 627, 603), 814, 775);
            bindings.Ⴜ.Controls.Add(host.Target);
            host.Target.Show();
            host.Target.BringToFront();
            host.Target.Focus();
            // Editing stays disabled until OnPreviewRefresh reaches RunLockedAction and turns it
            // back on.
            SetEditingEnabled(false);
        }

        internal void SetEditingEnabled(bool enabled)
        {
            bindings.Ⴍ.Enabled = enabled;
            resultsGrid.Enabled = enabled;
            ((Control)bindings.Ⴃ).Enabled = enabled;
            ((Control)actionButton).Enabled = enabled;
        }

        internal void RunLockedAction(UserControl control)
        {
            ActionInvoker invoker = new ActionInvoker();
            invoker.Panel = control;
            invoker.Owner = this;
            try
            {
                // BeginInvoke only queues the detach and dispose on the UI thread, so it runs
                // after the current handler returns. The finally block re-enables editing even if
                // queuing throws.
                BeginInvoke(new MethodInvoker(invoker.DetachAndDispose));
            }
            finally
            {
                SetEditingEnabled(true);
            }
        }

        internal void OnPreviewRefresh(object sender, EventArgs e)
        {
            // If sender is not a SearchSettingsPanel, panel is null and is still handed to
            // RunLockedAction.
            UserControl panel = sender as SearchSettingsPanel;
            RunLockedAction(panel);
            bindings.Ⴈ.Text = LegEditorControl.GetSettingsPreviewText(Strategy, 358, 308);
            payoffPreview.DrawPreview(Strategy, false);
        }

        protected override void Dispose(bool disposing)
        {
            // bindings.Ⴐ is disposed only on an explicit dispose, not from a finalizer.
            if (disposing && bindings.Ⴐ != null)
            {
                bindings.Ⴐ.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

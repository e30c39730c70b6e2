/*
 * Lets the user manage the legs of a search strategy shown in a grid by adding, editing and
 * removing legs through a modal leg editor, then refreshing the view. Each leg carries a
 * single-character index. New legs take the character after the current highest, and removing a
 * leg shifts later indexes down by one and rewrites the filter references to match. PopulateLegRow
 * fills a grid row from a leg by matching each visible column's tag id. Name edits are copied into
 * the strategy and announced through StatusChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SearchPanels
{
    internal sealed partial class LegEditorControl3 : UserControl
    {
        #region private
        /// <summary>
        /// Cells are filled only for visible GridColumn entries whose Tag is a GenericColumnTag.
        /// Columns with any other id are left untouched, and nothing happens if either argument is
        /// null.
        /// </summary>
        private void PopulateLegRow(GridRow row, IxroLio.Search.Engine.SearchLeg leg)
        {
            if (row == null || leg == null)
                return;
            var v = this.resultsGrid.PrimaryGrid.Columns;
            foreach (Object _i in v)
            {
                var c = _i as GridColumn;
                if (c == null)
                    continue;
                if (!c.Visible)
                    continue;
                var cell = row.Cells[c];
                if (cell == null)
                    continue;

                var tag = c.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    continue;
                
                switch ((ColumnId)tag.columnID)
                {
                    case ColumnId.LEG_NAME_COLUMN:
                        cell.Value = leg.ToString();
                        break;
                    case ColumnId.LEG_INDEX_COLUMN:
                        cell.Value = leg.LegIndex;
                        break;
                    case ColumnId.LEG_TYPE_COLUMN:
                        cell.Value = leg.LegTypeString;
                        break;
                    case ColumnId.LEG_QUANTITY_COLUMN:
                        cell.Value = leg.BaseQuantity;
                        break;
                }
            }
        }
        private void OnStrategyChanged(object sender, EventArgs e)
        {
            if (Strategy == null)
                return;
            Strategy.Name = bindings.StrategyName.Text;

            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            var tmp = StatusChanged;
            if (tmp != null)
                tmp(this, Strategy.Name);
        }

        #endregion private
        #region public
        public void AddNewLeg()
        {
            if (Strategy == null)
                return;
            if (Strategy.Legs == null)
                return;

            // Indexes follow character order. With legs A and B the highest is 'B', so the new leg
            // gets 'C', and an empty list starts at 'A'.
            char res = 'A';
            if (Strategy.Legs.Count > 0)
                res = (char)(Strategy.Legs.Select(x => x.LegIndex).Max() + 1);

            var newLeg = new IxroLio.Search.Engine.SearchLeg();
            newLeg.LegIndex = res;
            using (
                SearchMainForm editor = 
                    new SearchMainForm(newLeg))
            {
                // The new leg joins the strategy only inside the delegate handed to AddClosed, so
                // if that delegate never runs the leg is discarded.
                editor.AddClosed(delegate
                {
                    Strategy.Legs.Add(newLeg);
                    RefreshView();
                });
                editor.ShowDialog();
            }            
        }
        public void EditLeg()
        {
            if (Strategy == null)
                return;
            if (Strategy.Legs == null)
                return;

            IxroLio.Search.Engine.SearchLeg theLeg = FindSelectedLeg();
            if (theLeg == null)
                return;

            // The editor works on a copy, so the stored leg stays unchanged unless the AddClosed
            // delegate swaps the copy in at the original's position. If the original is no longer
            // in the list, nothing is replaced.
            IxroLio.Search.Engine.SearchLeg theLegCopy = new IxroLio.Search.Engine.SearchLeg(theLeg);
            using (
                SearchMainForm editor = 
                    new SearchMainForm(theLegCopy))
            {
                editor.AddClosed(delegate
                {
                    int idx = Strategy.Legs.IndexOf(theLeg);
                    if (idx >= 0)
                        Strategy.Legs[idx] = theLegCopy;
                    RefreshView();
                });
                editor.ShowDialog();
            }
        }
        public void RebuildLegGrid()
        {
            if (Strategy == null)
                return;
            if (Strategy.Legs == null)
                return;

            var nopl = new
            {
                theLeg = FindSelectedLeg()
            };

            if (nopl.theLeg == null)
                return;

            string legName = System.Web.HttpUtility.HtmlEncode(nopl.theLeg.ToString());
            // Asks for confirmation using the HTML-encoded leg name, and a result of 100 abandons
            // the removal.
            if (
                Utils.MessageWithCancel(IxroLio.Search.UI.Resources.SearchUI.LocalizedString03(), string.Format(IxroLio.Search.UI.Resources.SearchUI.LocalizedString01(), legName),
                    new string[]{
                        string.Format(IxroLio.Search.UI.Resources.SearchUI.LocalizedString04(), legName),
                        IxroLio.Search.UI.Resources.SearchUI.LocalizedString02()
                    }) == 100)
                return;

            try
            {
                Strategy.Legs.Remove((nopl.theLeg)as IxroLio.Search.Engine.SearchLeg );
                // Maps each index above the removed leg to the character just below it. For legs
                // A, B and C with B removed, the map holds only C to B.
                var indexesMap = new System.Collections.Generic.Dictionary<char, char>();
                if (Strategy.Legs.Count != 0)
                {
                    var legs = Strategy.Legs.Where(x => x.LegIndex > nopl.theLeg.LegIndex).OrderBy(x => x.LegIndex);
                    foreach (Object itm in legs)
                    {
                        var leg = itm as IxroLio.Search.Engine.SearchLeg;
                        char oldIdx = leg.LegIndex;
                        char newIdx = (char)(leg.LegIndex - 1);

                        indexesMap.Add(oldIdx, newIdx);
                    }

                    // Removing the highest leg leaves nothing to shift. This early return still
                    // passes through the finally block, so the view is refreshed.
                    if (indexesMap.Count == 0)
                        return;

                    foreach (Object itm in Strategy.Legs)
                    {
                        var leg = itm as IxroLio.Search.Engine.SearchLeg;
                        if (indexesMap.ContainsKey(leg.LegIndex))
                            leg.LegIndex = indexesMap[leg.LegIndex];

                        // Filters are remapped on every remaining leg, not only the renumbered
                        // ones, because any leg may refer to a shifted index.
                        ResolveReferenceLeg(leg.StrikeFilter1, indexesMap);
                        ResolveReferenceLeg(leg.StrikeFilter2, indexesMap);
                        ResolveReferenceLeg(leg.ExpiryFilter1, indexesMap);
                        ResolveReferenceLeg(leg.ExpiryFilter2, indexesMap);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, and the view is refreshed either way.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                RefreshView();
            }
        }
        public bool ValidateEditor()
        {
            // A new Id is assigned on every call, before validation runs and whatever its result.
            Strategy.Id = Guid.NewGuid();

            return bindings.Editor.Validate();
        }
        public void CommitEditor()
        {
            bindings.Editor.PersistData();
        }
        #endregion public
    } //  LegEditorControl3
} //  SearchPanels

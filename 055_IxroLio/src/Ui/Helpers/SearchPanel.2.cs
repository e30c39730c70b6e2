/*
 * Lets the user manage the legs of the current search strategy: adding a leg with the next letter
 * code, editing a copy of the selected leg, and deleting the selected leg after a confirmation.
 * Each leg action returns early when there is no strategy or no leg list, and editing and deleting
 * also return early when no grid row holds a leg. Deleting shifts the codes that the filter picks
 * down by one. It then rewrites every reference leg that pointed at a shifted code, and refreshes
 * the results. Double-clicking a grid row makes it the active row and then runs EditLeg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.Resources;
using IxroLio.Search.UI.SimpleDesign;

namespace Ui.Helpers
{
    internal sealed partial class SearchPanel : UserControl
    {
        /// <summary>
        /// Without a strategy nothing happens; otherwise the strategy and the search box text go to
        /// a helper call, and StatusChanged is raised with the strategy's name.
        /// </summary>
        private void OnNameTextChanged(object sender, EventArgs e)
        {
            if (Strategy == null)
            {
                return;
            }
            SearchProgressFactory.ႰႣ<SearchStrategy, string>(Strategy, SearchTextBox.Text, 992, 951);
            StatusChanged?.Invoke(this, Strategy.Name);
        }

        public void AddLeg()
        {
            var handler = new LegAddHandler();
            handler.Owner = this;
            if (Strategy == null)
            {
                return;
            }

            if (Strategy.Legs == null)
            {
                return;
            }

            // Codes start at 'A' for an empty list; otherwise the new code is one past the highest
            // GetLegLabel value, so with labels A, B and C the new leg gets 'D'.
            char code = 'A';
            if (Strategy.Legs.Count > 0)
            {
                code = (char)(Strategy.Legs.Select(new Func<SearchLeg, char>(LegCodeProvider.Instance.GetLegLabel)).Max() + 1);
            }

            handler.Leg = new SearchLeg
            {
                Id = code
            };
            // HandleLegAdded is registered on the form before it is shown modally, and the form is
            // disposed once the dialog closes.
            using (var legForm = new SearchLegForm(handler.Leg))
            {
                legForm.AddCancelHandler(handler.HandleLegAdded);
                legForm.ShowDialog();
            }
        }

        public void EditLeg()
        {
            var state = new LegEditState();
            state.Owner = this;
            if (Strategy == null)
            {
                return;
            }

            if (Strategy.Legs == null)
            {
                return;
            }

            state.Leg = GetSelectedLeg();
            if (state.Leg == null)
            {
                return;
            }

            // The form edits a copy built from the selected leg, and HandleLegReplaced is
            // registered to receive it.
            state.Replacement = new SearchLeg(state.Leg);
            using (var legForm = new SearchLegForm(state.Replacement))
            {
                legForm.AddCancelHandler(state.HandleLegReplaced);
                legForm.ShowDialog();
            }
        }

        public void DeleteLeg()
        {
            var state = new LegFilterState();
            if (Strategy == null)
            {
                return;
            }

            if (Strategy.Legs == null)
            {
                return;
            }

            state.Leg = GetSelectedLeg();
            if (state.Leg == null)
            {
                return;
            }

            string legName = CtlTemplatePreview.ႰႣ<string>(state.Leg.ToString(), '\u0004', 'n') as string;
            // Deletion goes ahead only when the confirmation call returns 100; any other result
            // leaves the legs untouched and skips the refresh.
            if (CtlUnderlyingList.ႤႣ<string, IWin32Window, string, string, string, string>(
                    SearchUI.ႭႰ(),
                    SearchUI.ႭႣ<object, string>(SearchUI.ႭႤ(), legName, 821, '\u034C'),
                    new string[]
                    {
                        SearchUI.ႭႣ<object, string>(SearchUI.ႭႼ(), legName, 315, '\u0142'),
                        SearchUI.ႭႳ()
                    },
                    null,
                    CtlSimpleResultsList.ႠႰ(7L, 1206011883, 3),
                    CtlSimpleResultsList.ႠႰ(8L, 1206011882, 2),
                    false,
                    CtlSimpleResultsList.ႠႰ(1L, 1206011880, 0),
                    1016,
                    908) != 100)
            {
                return;
            }

            try
            {
                Strategy.Legs.Remove(state.Leg);
                var codeMap = new Dictionary<char, char>();

                // Legs accepted by IsBeyondLeg, ordered by GetLegMarker, each map to the code one
                // below their own; if B is removed and C and D are picked, the map holds C to B
                // and D to C.
                var followingLegs = Strategy.Legs
                    .Where(new Func<SearchLeg, bool>(state.IsBeyondLeg))
                    .OrderBy(new Func<SearchLeg, char>(LegCodeProvider.Instance.GetLegMarker));
                foreach (SearchLeg leg in followingLegs)
                {
                    if (leg == null)
                    {
                        continue;
                    }
                    // Two picked legs with the same code make Add throw, and the catch below logs
                    // that exception.
                    codeMap.Add(leg.Id, (char)(leg.Id - 1));
                }

                if (codeMap.Count == 0)
                {
                    return;
                }

                // Each remaining leg gets its own code remapped, and so do the four reference legs
                // it carries, so references keep pointing at the same legs after the shift.
                foreach (SearchLeg leg in Strategy.Legs)
                {
                    if (leg == null)
                    {
                        continue;
                    }

                    if (codeMap.ContainsKey(leg.Id))
                    {
                        leg.Id = codeMap[leg.Id];
                    }

                    RemapReferenceLeg(PayoffSettingsPanel.GetLegStrikes<SearchLeg>(leg, 454, 391), codeMap);
                    RemapReferenceLeg(SearchProgressFactory.ႥႼ<SearchLeg>(leg, 813, '\u0316'), codeMap);
                    RemapReferenceLeg(leg.ExpiryFilter1, codeMap);
                    RemapReferenceLeg(leg.ExpiryFilter2, codeMap);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // This runs on every path past the confirmation, including the early return when
                // no codes shift and after a logged exception.
                RefreshResults();
            }
        }

        /// <summary>
        /// The strategy is passed to a preview call, and the result comes from a call on
        /// masterStrategy.
        /// </summary>
        public bool ShowPayoffPreview()
        {
            CtlPayoffResultPreview.ႠႠ<SearchStrategy>(Strategy, CtlTemplatePreview.ႰႨ(85, '-'), 455, 455);
            return masterStrategy.ႨႰ.ႭႤ();
        }

        public void ApplyDesign()
        {
            masterStrategy.ႨႰ.ႭႥ();
        }

        /// <summary>
        /// Returns the Tag of the first selected GridRow whose Tag is a SearchLeg, or null when the
        /// selection is null or no row qualifies.
        /// </summary>
        private SearchLeg GetSelectedLeg()
        {
            SearchLeg selectedLeg = null;
            if (grid.PrimaryGrid.GetSelectedRows() == null)
            {
                return selectedLeg;
            }

            foreach (object element in grid.PrimaryGrid.GetSelectedRows())
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }

                selectedLeg = row.Tag as SearchLeg;
                if (selectedLeg != null)
                {
                    return selectedLeg;
                }
            }
            return selectedLeg;
        }

        /// <summary>
        /// ReferenceLeg is rewritten only when its code is a key in the map; a null leg, a null map
        /// or an unmapped code leaves it as it is.
        /// </summary>
        private void RemapReferenceLeg(SearchReferenceLeg leg, Dictionary<char, char> codeMap)
        {
            if (leg == null)
            {
                return;
            }
            if (codeMap == null)
            {
                return;
            }

            if (!codeMap.ContainsKey(leg.ReferenceLeg))
            {
                return;
            }

            leg.ReferenceLeg = codeMap[leg.ReferenceLeg];
        }

        private void OnGridRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.GridRow == null)
            {
                return;
            }

            // Null event args or a null row are ignored; otherwise the clicked row is set active
            // before EditLeg runs.
            grid.PrimaryGrid.SetActiveRow(e.GridRow);
            EditLeg();
        }
    }
}

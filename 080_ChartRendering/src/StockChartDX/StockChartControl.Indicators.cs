/*
 * Keeps indicator groups on the chart panels in seriesList: groups are created on a chosen panel,
 * then found again by a lower-cased group key so their lines, strip labels, symbols, values and
 * styles can be changed. Most lookups go through the panels in list order, skip panels that fail
 * the linked-flag or crosshair checks, and act only on the first panel holding the key. Several
 * changes set the panel's IsDragging flag. AddIndicatorGroup must run before the other group
 * methods, or they find nothing and do nothing, returning an empty string where a string is
 * expected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    /// <summary>
    /// Defines a chart control.
    /// </summary>

	public partial class StockChartControl
        : D2DControl
    {

        /// <summary>
        /// Updaties the chart openposition line.
        /// 
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="secondaryID">The secondary identifier.</param>
        /// <param name="displayOpenPosition">if set to <c>true</c> [display open position].</param>
        /// <param name="openPosition">The open position.</param>
		public void UpdateOpenPositionLine(Guid id, Guid secondaryID, bool displayOpenPosition, OpenPosition openPosition)
        {
            // Only ChartObjectStore panels with a visible crosshair are searched, and the method
            // stops at the first indicator that matches, so no later panel or indicator is
            // updated.
            foreach (var panel in seriesList)
            {
                if (panel is ChartObjectStore && panel.IsCrosshairVisible)
                {
                    foreach (var indc in panel.Indicators2)
                    {
                        // Entries that are not AverageTrueRangeIndicator become null here and are
                        // passed over.
                        AverageTrueRangeIndicator indicator = indc.Value as AverageTrueRangeIndicator;

                        if (indicator != null)
                        {
                            // A match on either Guid is enough, so a caller can pass the same
                            // value in both parameters to test just one.
                            if (indicator.GetPrimaryColor() == id ||
                              indicator.GetPrimaryColor() == secondaryID)
                            {
                                indicator.SetOpenPosition(displayOpenPosition, openPosition);
                                return;
                            }
                        }
                    }
                }
            }
        }

        #region Add-Remove Indicators

        public void AddIndicatorGroup(
            string groupIdentifier, string displayName,
            string extendedName, List<string> parameters, int panelIndex)
        {
            // Out-of-range indexes are ignored without any error, so a bad panelIndex adds
            // nothing.
            if (panelIndex < 0) return;
            if (panelIndex >= seriesList.Count) return; //not available

            var localPanelObject = seriesList[panelIndex];

            var indicator = new ChartIndicator(groupIdentifier, displayName, extendedName, localPanelObject)
            {
                Symbols = parameters
            };

            // The key is lower-cased, so "RSI" and "rsi" name the same group. AddOrUpdate replaces
            // any existing group under that key, dropping its lines and labels, rather than
            // failing on a duplicate.
            localPanelObject.Indicators2.AddOrUpdate(groupIdentifier.ToLower(), indicator, (k, v) => indicator);
            // The panel is flagged with IsDragging after the new group is stored.
            localPanelObject.IsDragging = true;
        }

        public string AddIndicatorLine(
            string groupIdentifier, string name,
            string title, D2DColor lineColor, int lineWeight = 1, 
            LineStyle lineStyle = LineStyle.Solid)
        {
            foreach (var localPanelObject in seriesList)
            {
                // A panel is used only if it is a ChartObjectStore, its linked flag is not set and
                // its crosshair is visible; the first such panel holding the key wins.
                if (localPanelObject is ChartObjectStore && !localPanelObject.ReadLinkedFlag() && localPanelObject.IsCrosshairVisible)
                {
                    ChartIndicator2 indicator;

                    // The same lower-casing as in AddIndicatorGroup is needed here, or mixed-case
                    // identifiers would never be found.
                    if (localPanelObject.Indicators2.TryGetValue(groupIdentifier.ToLower(), out indicator))
                    {
                        var group = indicator as ChartIndicator;

                        if (group != null)
                        {
                            // Whatever string AddSeries returns is passed straight back to the
                            // caller.
                            return group.AddSeries(name, title, lineColor, lineWeight, lineStyle);
                        }

                        // Reached only when the stored entry is not a ChartIndicator: the panel is
                        // flagged and the search goes on to the next panel.
                        localPanelObject.IsDragging = true;
                    }
                }
            }

            // An empty string tells the caller that no eligible panel held a ChartIndicator under
            // this key.
            return string.Empty;
        }

        public string AddIndicatorStripLine(
            string groupIdentifier, string title, double value,
            D2DColor lineColor, int lineWeight = 1, 
            LineStyle lineStyle = LineStyle.Solid,
            ContentAlignment titleAlignment = ContentAlignment.TopRight)
        {
            foreach (var localPanelObject in seriesList)
            {
                if (localPanelObject is ChartObjectStore && !localPanelObject.ReadLinkedFlag() && localPanelObject.IsCrosshairVisible)
                {
                    ChartIndicator2 indicator;

                    if (localPanelObject.Indicators2.TryGetValue(groupIdentifier.ToLower(), out indicator))
                    {
                        var group = indicator as ChartIndicator;

                        // Returns the value from AddLabel for the first eligible panel whose entry
                        // is a ChartIndicator; otherwise the loop goes on.
                        if (group != null) return group.AddLabel(title, value, lineColor, lineWeight, lineStyle, titleAlignment);
                    }
                }
            }

            return string.Empty;
        }

        public void SetIndicatorParameters(string groupIdentifier, List<string> parameters)
        {
            foreach (var localPanelObject in seriesList)
            {
                // Unlike the add methods, this check only rejects null panels instead of testing
                // for ChartObjectStore.
                if (localPanelObject != null && !localPanelObject.ReadLinkedFlag() && localPanelObject.IsCrosshairVisible)
                {
                    ChartIndicator2 indicator;

                    if (localPanelObject.Indicators2.TryGetValue(groupIdentifier.ToLower(), out indicator))
                    {
                        var group = indicator as ChartIndicator;

                        if (group != null)
                        {
                            // The list is assigned as given, replacing the old symbols as a whole.
                            group.Symbols = parameters;

                            localPanelObject.IsDragging = true;

                            return;
                        }
                    }
                }
            }
        }

        public void SetIndicatorValues(string groupIdentifier, string lineName, IList<double> values, IList<double> customColors)
        {
            foreach (var localPanelObject in seriesList)
            {
                if (localPanelObject is ChartObjectStore && !localPanelObject.ReadLinkedFlag() && localPanelObject.IsCrosshairVisible)
                {
                    ChartIndicator2 indicator;

                    if (localPanelObject.Indicators2.TryGetValue(groupIdentifier.ToLower(), out indicator))
                    {
                        var group = indicator as ChartIndicator;

                        if (group != null)
                        {
                            // No IsDragging flag is set after new values, unlike after a parameter
                            // change.
                            group.UpdateSeries(lineName, values, customColors);

                            return;
                        }
                    }
                }
            }
        }

        public void SetIndicatorProperties(string groupIdentifier, string name, D2DColor lineColor, int lineWeight, LineStyle lineStyle)
        {
            foreach (var localPanelObject in seriesList)
            {
                if (localPanelObject != null && !localPanelObject.ReadLinkedFlag() && localPanelObject.IsCrosshairVisible)
                {
                    ChartIndicator2 indicator;

                    if (localPanelObject.Indicators2.TryGetValue(groupIdentifier.ToLower(), out indicator))
                    {
                        var group = indicator as ChartIndicator;

                        if (group != null)
                        {
                            // Lines are looked up by name within the group.
                            var line = group.FindSeries(name);

                            if (line != null)
                            {
                                line.Color = lineColor;
                                line.Width = lineWeight;
                                line.Style = lineStyle;
                            }

                            // The method returns once the first matching group is found, even when
                            // it has no line with this name, so other panels are not searched.
                            return;
                        }
                    }
                }
            }
        }

        public List<string> GetIndicatorsPerPanelIndex(int panelIndex)
        {
            // Panels are matched on their PanelIndex property, not on their position in
            // seriesList; the first match is used.
            ChartObjectStore panel = seriesList.FirstOrDefault(p => p.PanelIndex == panelIndex);
            // Null, not an empty list, means no such panel or a hidden crosshair, so callers must
            // check for null.
            if (panel == null || !panel.IsCrosshairVisible) return null;

            List<string> groupIDs = new List<string>();
            foreach (var ind in panel.Indicators2)
            {
                ChartIndicator si = ind.Value as ChartIndicator;
                // Only ChartIndicator entries add their Name; other indicator types on the panel
                // are left out of the list.
                if (si != null) groupIDs.Add(si.Name);
            }


            return groupIDs;
        }

       #endregion
    }
}

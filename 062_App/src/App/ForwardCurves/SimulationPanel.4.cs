/*
 * Ties the forward-curve simulation panel's chart, curve editor, tabs and background generation
 * together. Loading a strategy fills in underlying prices and expiries, seeds a first curve
 * segment if needed, and then applies the strategy. TryGenerate and TryAdvanceBar build or step
 * through the curve's bar series, and SyncSegmentToBar maps a chosen date onto those bars before
 * rerunning the simulation off the UI thread. The redraw overrides share the isActive flag:
 * resizing, a full redraw or picking the second tab sets it, and the next INT_Redraw refreshes the
 * extra parts once and clears it.
 */
namespace App.ForwardCurves
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DataFeed;
    using calneVo;
    using galdaLio;
    using zalneBex;
    using IxroLio.UI;
    using IxroLio.WhatIf;
    using System.Threading.Tasks;
    
    internal sealed partial class SimulationPanel : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Moves the analysis date to the bar nearest the date p. Every guard returns quietly, so
        /// any missing curve, segment list, bar series or strategy, or a negative initial bar
        /// index, makes the call do nothing.
        /// </summary>
        private void SyncSegmentToBar(System.DateTime p)
        {
            if (simulation.ForwardCurve == null)
            {
              return;
            }

            if (simulation.ForwardCurve.Segments == null)
            {
              return;
            }

            if (simulation.ForwardCurve.Segments.Count < 1)
            {
              return;
            }

            if (simulation.ForwardCurve.InitialBarIndex < 0)
            {
              return;
            }

            if (simulation.ForwardCurve.Bars == null)
            {
              return;
            }

            if (simulation.Strategy == null)
            {
              return;
            }

            if (strategy == null)
            {
              return;
            }

            var initialIndex = simulation.ForwardCurve.InitialBarIndex;

            // An initial index past the end of the bar series has no bar to read, so the method
            // stops here.
            if (initialIndex >= ControlHelpers.GetBarSerieCount<DataFeed.BarSerieInterface>(simulation.ForwardCurve.Bars, 499, 457))
            {
              return;
            }

            var initialBar = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarAt<DataFeed.BarSerieInterface>(simulation.ForwardCurve.Bars, initialIndex, 747, '˿');

            if (!(initialBar is DataFeed.BarInterface))
            {
              return;
            }

            var startDate = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarDate<DataFeed.BarInterface>((DataFeed.BarInterface)initialBar, 'ǝ', 'ǒ');

            var lastBar = ControlHelpers.GetLastBar<DataFeed.BarSerieInterface>(simulation.ForwardCurve.Bars, 357, 301);

            if (!((object)lastBar is DataFeed.BarInterface))
            {
              return;
            }

            var endDate = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarDate<DataFeed.BarInterface>((object)lastBar as DataFeed.BarInterface, 'ē', 'Ĝ');

            // The two comparisons against the curve's first and last bar dates gate the rest; when
            // either reports true nothing below runs.
            if (IxroLio.WhatIf.Resources.ctlForwardTest.CompareDateTimes(p, startDate, 'ų', 357))
            {
              return;
            }

            if (ControlHelpers.CompareDates(p, endDate, 365, 'Ĝ'))
            {
              return;
            }

            // When the selection already lies beyond the initial bar, the curve is restarted and
            // regenerated rather than resynced.
            if (GetSelectedIndex() > simulation.ForwardCurve.InitialBarIndex)
            {
              Start();

              TryGenerate();

              return;
            }

            try
            {
              simulation.Chart.RefreshChart();

              // Only bars from the initial index onward are collected, so the nearest-date search
              // never lands before the curve's start; null bars are skipped rather than stored.
              var barDates = new System.Collections.Generic.List<System.DateTime>();

              for (var index = simulation.ForwardCurve.InitialBarIndex; index < simulation.ForwardCurve.Bars.Count; index++)
              {
                var bar = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarAt<DataFeed.BarSerieInterface>(simulation.ForwardCurve.Bars, index, 548, 'Ȱ');

                if ((DataFeed.BarInterface)bar == null)
                {
                  continue;
                }

                barDates.Add(IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarDate<DataFeed.BarInterface>(bar as DataFeed.BarInterface, 'Ɛ', 'Ɵ'));
              }

              simulation.AnalysisDate = barDates.FindNearest(p);

              // The simulation runs on the thread pool, so this method returns before the new
              // results exist.
              System.Threading.Tasks.Task.Run((Action)(this.RunSimulation2));
            }
            catch (Exception ex)
            {
              zalneBex.Logger.Iceberg.Error(ex);
            }
        }
        
        private void OnAutoSizeChanged(object p, System.EventArgs s)
        {
            // Sets the flag on every size change; nothing here ever clears it.
            m_autoSize = true;
        }
        
        private void OnTabSelected(object p, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs s)
        {
            // Tab 0 only redraws the payoff control, while tab 1 also sets isActive so the next
            // INT_Redraw refreshes the side parts once; any other tab is ignored.
            var selectedIndex = ExtensionMethods.GetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(tabControl, '̃', 818);

            if (selectedIndex == 0)
            {
              IxroLio.WhatIf.Resources.ctlGeneratorPreview.RedrawPart<IxroLio.UI.AbstractPartControl>(payoffControl, 94, 56);

              return;
            }

            if (selectedIndex != 1)
            {
              return;
            }

            simulation.ForwardTestPart.FullRedraw();

            isActive = true;
        }
        
        private void OnStrategyChanged(galdaLio.Strategies.StrategyContext p)
        {
            // Contexts are compared as object references, so only the exact instance held by the
            // simulation triggers regeneration.
            if ((object)p == null)
            {
                return;
            }
            
            if ((object)p != (object)simulation.Strategy)
            {
                return;
            }

            // Passes a null callback, so nothing extra runs after the background refresh.
            TryGenerate(default);
        }
        
        protected override void INT_AutoSize()
        {
            // Halves the width left after the splitter. For example, a dimension of 1000 and a
            // splitter width of 6 gives 994 / 2 = 497.
            var clientSize = IxroLio.WhatIf.Resources.ctlForwardTest.GetControlSize<System.Windows.Forms.Control>(this, 'Ͳ', 895);

            IxroLio.WhatIf.Resources.ctlForwardTest.SetControlWidth<System.Windows.Forms.Control>(simulation.HeaderPanel, (int)ControlHelpers.RoundValue((ControlHelpers.GetDimension(ref clientSize, 335, 'Ę') - IxroLio.WhatIf.Resources.ctlForwardTest.GetControlWidth<System.Windows.Forms.Control>(leftSplitter, 'º', 212)) / 2.0, 467, 'Ɖ'), 101, '1');

            var panelSize = IxroLio.WhatIf.Resources.ctlForwardTest.GetControlSize<System.Windows.Forms.Control>(this, 'ɚ', 599);

            // Math.Round uses banker's rounding here, so 1000 minus a 5-pixel splitter gives
            // 497.5, which becomes 498; the bottom panel then copies the same width.
            mainPanel.Width = (int)System.Math.Round((ControlHelpers.GetDimension(ref panelSize, 1016, 'ή') - bottomSplitter.Width) / 2.0);

            bottomPanel.Width = mainPanel.Width;

            // Marks the panel so the FastRedraw below also refreshes the property, security and
            // tab parts.
            this.isActive = true;

            this.FastRedraw();
        }
        
        protected override void INT_FullRedraw()
        {
            // Redraws every part regardless of isActive and then sets the flag, so the next
            // INT_Redraw repeats the side-part refresh once.
            IxroLio.WhatIf.Resources.ctlGeneratorPreview.RedrawPart<IxroLio.UI.AbstractPartControl>(this.strategyProperties, 867, 773);

            IxroLio.WhatIf.Resources.ctlGeneratorPreview.RedrawPart<IxroLio.UI.AbstractPartControl>(simulation.SecurityPart, 515, 613);

            var selectedIndex = ExtensionMethods.GetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(tabControl, 'ɗ', 614);

            if (selectedIndex == 0)
            {
              IxroLio.WhatIf.Resources.ctlGeneratorPreview.RedrawPart<IxroLio.UI.AbstractPartControl>(this.payoffControl, 688, 726);
            }

            if (selectedIndex == 1)
            {
              simulation.ForwardTestPart.FullRedraw();
            }

            simulation.ResultsPart.FullRedraw();

            this.isActive = true;
        }
        
        protected override void INT_Redraw()
        {
            if ((object)strategy != null)
            {
                // A strategy that asks for recalculation takes the full-redraw path instead of the
                // partial one below.
                if (ExtensionMethods.GetStrategyRedrawMode<galdaLio.Strategies.StrategyContext>(strategy, 676, '˔') == StrategyRedrawMode.RecalculateAndRedraw)
                {
                    this.INT_FullRedraw();

                    return;
                }
            }
            
            // The results part is redrawn on every call; the remaining parts only when isActive is
            // set.
            IxroLio.WhatIf.Resources.ctlGeneratorPreview.RedrawPart<IxroLio.UI.AbstractPartControl>(simulation.ResultsPart, 968, 943);
            
            if (this.isActive)
            {
              IxroLio.WhatIf.Resources.ctlGeneratorPreview.RedrawPart<IxroLio.UI.AbstractPartControl>(this.strategyProperties, 936, 975);

              IxroLio.WhatIf.Resources.ctlGeneratorPreview.RedrawPart<IxroLio.UI.AbstractPartControl>(simulation.SecurityPart, 635, 540);

              var selectedIndex = ExtensionMethods.GetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(tabControl, 'ͫ', 858);

              if (selectedIndex == 0)
              {
                this.payoffControl.FastRedraw();
              }

              if (selectedIndex == 1)
              {
                simulation.ForwardTestPart.FastRedraw();
              }

              // Clearing the flag makes this extra refresh one-shot until a resize, full redraw or
              // tab-1 selection sets it again.
              this.isActive = false;
            }
        }
        
        /// <summary>
        /// Appends a flat, zero-length segment whose end price and date equal its start, for
        /// example starting and ending at 105 when the previous segment ended at 105.
        /// </summary>
        public void AddForwardSegment()
        {
            if (simulation.ForwardCurve == null)
            {
              return;
            }

            var segment = new ForwardCurveSegment();

            // A new segment continues from the last one, taking its end price, a date derived from
            // its end date and a copy of its time frame; if the last entry is not a
            // ForwardCurveSegment, the new one keeps its defaults.
            if (simulation.ForwardCurve.Segments.Count > 0)
            {
              var lastSegment = simulation.ForwardCurve.Segments[simulation.ForwardCurve.Segments.Count - 1];

              if (lastSegment is ForwardCurveSegment)
              {
                segment.StartPrice = (lastSegment as ForwardCurveSegment).EndPrice;

                var lastEndDate = (lastSegment as ForwardCurveSegment).EndDate;

                segment.StartDate = ControlHelpers.GetDate(ref lastEndDate, 633, 'Ʌ');

                segment.TimeFrame = new DataFeed.PeriodicityPair(ExtensionMethods.GetPeriodicity<DataFeed.PeriodicityPair>((lastSegment as ForwardCurveSegment).TimeFrame, 685, 678), IxroLio.WhatIf.Resources.ctlForwardTest.GetPeriodicityValue<DataFeed.PeriodicityPair>((lastSegment as ForwardCurveSegment).TimeFrame, 982, 956));
              }
            }
            else
            {
              // With no segments yet, the underlying price seeds the start price only when it is a
              // number above double.Epsilon; otherwise the default price stays.
              if (!ExtensionMethods.IsNotANumber(simulation.UnderlyingPrice, 'Ώ', 1012))
              {
                if (simulation.UnderlyingPrice > double.Epsilon)
                {
                  segment.StartPrice = simulation.UnderlyingPrice;
                }
              }

              var currentDate = IxroLio.WhatIf.Resources.frmSimulation.GetCurrentDate(179, 156);

              segment.StartDate = ControlHelpers.GetDate(ref currentDate, 577, 'ɽ');
            }

            segment.EndPrice = segment.StartPrice;

            segment.EndDate = segment.StartDate;

            simulation.ForwardCurve.Segments.Add(segment);

            // Rebuilds the editor grid so the appended segment appears.
            curveEditor.PopulateGrid();
        }
        
        public void RefreshPanel()
        {
            if (simulation.ForwardCurve == null)
            {
              return;
            }

            // Delegates to the curve editor whenever a curve exists.
            curveEditor.DeleteSegmentFromGrid();
        }
        
        public void LoadUnderlying(galdaLio.Strategies.StrategyContext p)
        {
            if ((object)p == null)
            {
                return;
            }

            var underlying = IxroLio.WhatIf.Resources.ctlForwardTest.GetStrategyUnderlying<galdaLio.Strategies.StrategyContext>(p, 55, 'e');

            if ((object)underlying != null)
            {
              // Spread is read through the same getter as the underlying value but with different
              // arguments, and is pushed to the curve editor as well.
              simulation.UnderlyingPrice = ControlHelpers.GetSecurityPrice<galdaLio.Security>((galdaLio.Underlying)underlying, 116, 72);

              simulation.UnderlyingValue = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetUnderlyingValue<galdaLio.Underlying>((galdaLio.Underlying)underlying, 667, 'ʮ');

              simulation.Spread = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetUnderlyingValue<galdaLio.Underlying>(underlying as galdaLio.Underlying, 385, 'Ʒ');

              curveEditor.Spread = simulation.Spread;

              // Chart expiry selections are replaced only when the underlying supplies an expiry
              // provider; otherwise the previous ones stay.
              if ((object)IxroLio.WhatIf.Resources.ctlForwardTest.GetExpiryProvider<galdaLio.Underlying>(underlying as galdaLio.Underlying, 60, 9) != null)
              {
                simulation.Chart.ChartExpirySelections = IxroLio.WhatIf.Resources.ctlForwardTest.GetExpiryProvider<galdaLio.Underlying>(underlying as galdaLio.Underlying, 1019, 974).GetTradingClassesAndExpiries();
              }

              simulation.Chart.DisplayMode = ExtensionMethods.GetPriceDecimalDigits<galdaLio.Security>((galdaLio.Underlying)underlying, 953, 1007);
            }

            // Copies the strategy's expiries into a new list, so later changes to that list do not
            // reach the chart.
            simulation.Chart.ExpirySelections = new System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>(p.Expiries);

            if (simulation.ForwardCurve != null)
            {
              // Runs after UnderlyingPrice is set, so a first segment created here can start at
              // the freshly loaded price.
              if (simulation.ForwardCurve.Segments.Count == 0)
              {
                AddForwardSegment();
              }
            }

            // UpdateDisplay runs once ApplyStrategy invokes this callback.
            System.Action onApplied = UpdateDisplay;

            ApplyStrategy(p, onApplied);
        }
        
        public void ClearPanel()
        {
            // Calls the editor's curve generation.
            curveEditor.GenerateCurve();
        }
        
        public void RefreshChain()
        {
            // Resets the chart zoom and clears the results part.
            simulation.Chart.ResetChartZoom();
            
            simulation.ResultsPart.ResetResults();
        }
        
        public void ReloadOptions()
        {
            // Saves the chart as an image.
            simulation.Chart.SaveChartImage();
        }
        
        public void ReloadExpiries()
        {
            // Sends the chart to print.
            simulation.Chart.PrintChart();
        }
        
        /// <summary>
        /// Returns false when there is no curve, or when generation still leaves a negative initial
        /// bar index; otherwise it queues the refresh and returns true before the work finishes.
        /// </summary>
        public bool TryGenerate(System.Action p = null)
        {
            // The context carries this panel and the optional callback into the background job
            // through RunAfterRefresh.
            var context = new SimulationPanel.CallbackContext()
            {
              Owner = this,

              Callback = p
            };

            if (simulation.ForwardCurve == null)
            {
              return false;
            }

            // The curve is generated from the strategy only when it has no valid initial bar yet;
            // an existing curve is reused.
            if (simulation.ForwardCurve.InitialBarIndex < 0)
            {
              simulation.ForwardCurve.Generate(simulation.Strategy);
            }

            if (simulation.ForwardCurve.InitialBarIndex < 0)
            {
              return false;
            }

            RunInBackground(new System.Action(context.RunAfterRefresh));

            return true;
        }
        
        public bool TryAdvanceBar(bool p)
        {
            if (simulation.ForwardCurve == null)
            {
              return false;
            }

            if (simulation.ForwardCurve.Bars == null)
            {
              return false;
            }

            if (simulation.ForwardCurve.InitialBarIndex < 0)
            {
              return false;
            }

            // With p false, the whole advance runs in the background via AdvanceBars.
            if (!p)
            {
              RunInBackground(new System.Action(this.AdvanceBars));

              return true;
            }

            // With p true, the method steps one bar. With 10 bars and the current index at 9, the
            // next index 10 is out of range, so nothing is selected but the method still returns
            // true.
            var nextIndex = simulation.CurrentBarIndex + 1;

            if (nextIndex < ControlHelpers.GetBarSerieCount<DataFeed.BarSerieInterface>(simulation.ForwardCurve.Bars, 594, 616))
            {
              SetSelectedIndex(nextIndex);
            }

            return true;
        }
    }
}

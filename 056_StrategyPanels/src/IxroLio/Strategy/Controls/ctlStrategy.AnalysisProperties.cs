/*
 * Exposes the strategy panel's analysis settings as properties of ctlStrategy by passing each get
 * and set through to a child control: the volatility control, the evaluator control, the what-if
 * control, or the host's charts panel. When that child is null, getters return null or a fixed
 * default and setters drop the value, so these properties can be used before or without the child
 * controls and never throw for a missing child. Nothing is stored in this part of the class except
 * event handlers. The two events keep their handler lists in backing fields that are updated with
 * lock-free compare-and-swap loops.
 */
using galdaLio.Analysis;
using IxroLio.Chain.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using DataFeed;
using System;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        /// <summary>
        /// Browsable(false) hides the property from the property grid, and Hidden serialization
        /// stops the designer from writing its value into generated code, so it is only set at run
        /// time; the same pair is on every property here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair VolatilityRealTimeImpliedTimeFrame
        {
            get
            {
                // Yields null when there is no volatility control.
                return volatilityControl?.RealTimeImpliedVolatilityTimeFrame;
            }
            set
            {
                // With no volatility control the value is simply discarded; it is not kept and
                // applied later.
                if (volatilityControl != null)
                    volatilityControl.RealTimeImpliedVolatilityTimeFrame = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput StrategyAnalysis_XInput
        {
            get
            {
                return evaluatorControl?.XInput;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.XInput = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput StrategyAnalysis_ZInput
        {
            get
            {
                return evaluatorControl?.ZInput;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.ZInput = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnalysisMeasureType StrategyAnalysis_OutputMeasure
        {
            get
            {
                // Falls back to ImpliedVolatility without an evaluator, so a value set while the
                // evaluator is null reads back as ImpliedVolatility.
                return evaluatorControl?.OutputMeasure ?? AnalysisMeasureType.ImpliedVolatility;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.OutputMeasure = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Chart3DTool StrategyAnalysis_CurrentTool
        {
            // Read-only; Chart3DTool.None is reported when there is no evaluator.
            get
            {
                return evaluatorControl?.CurrentTool ?? Chart3DTool.None;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StrategyAnalysis_RedrawEnabled
        {
            get
            {
                // Redraw is reported as enabled (true) when no evaluator exists.
                return evaluatorControl?.RedrawEnabled ?? true;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.RedrawEnabled = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StrategyAnalysis_LockedInfoPanel
        {
            get
            {
                // Reports an unlocked info panel (false) when no evaluator exists.
                return evaluatorControl?.LockedInfoPanel ?? false;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.LockedInfoPanel = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhatIfSettings StrategyWhatIfSettings
        {
            get
            {
                // Same null handling as the other pass-through properties, written as an explicit
                // check.
                if (whatIfControl == null)
                    return null;
                return whatIfControl.CurrentSettings;
            }
            set
            {
                if (whatIfControl == null)
                    return;
                whatIfControl.CurrentSettings = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput StrategyAnalysis_SimpleGrid_RowsInput
        {
            get
            {
                if (evaluatorControl == null)
                    return null;
                return evaluatorControl.SimpleGrid_RowsInput;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.SimpleGrid_RowsInput = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput StrategyAnalysis_SimpleGrid_ColumnsInput
        {
            get
            {
                if (evaluatorControl == null)
                    return null;
                return evaluatorControl.SimpleGrid_ColumnsInput;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.SimpleGrid_ColumnsInput = value;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AnalysisMeasureType> StrategyAnalysis_SimpleGrid_SelectedOutputs
        {
            // Hands back whatever list the evaluator holds, or null without an evaluator.
            get
            {
                if (evaluatorControl == null)
                    return null;
                return evaluatorControl.SimpleGrid_SelectedOutputs;
            }
            set
            {
                if (evaluatorControl != null)
                    evaluatorControl.SimpleGrid_SelectedOutputs = value;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ctlChartsCompound.CurrentViewEnum CurrentChartView
        {
            get
            {
                // Either strategyHost or its ChartsPanel being null ends the chain, giving
                // CurrentViewEnum.None.
                return strategyHost?.ChartsPanel?.CurrentView ?? ctlChartsCompound.CurrentViewEnum.None;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TriggerLevelsOpened
        {
            get
            {
                // Only tests the triggerLevelsForm field for null; the form's visibility is not
                // checked.
                return triggerLevelsForm != null;
            }
        }

        /// <summary>
        /// Handlers for this event are kept in selectComparisonHandler2.
        /// </summary>
        public event ctlComparison.OnSelectComparisonStrategyDelegate OnSelectComparisonStrategy
        {
            add
            {
                // Snapshot of the current handler list; the loop retries until the swap succeeds
                // against an unchanged field.
                ctlComparison.OnSelectComparisonStrategyDelegate current = selectComparisonHandler2;
                ctlComparison.OnSelectComparisonStrategyDelegate previous;
                do
                {
                    previous = current;
                    // Delegate.Combine returns value itself when previous is null and otherwise
                    // appends value to the end of the invocation list, building a new delegate
                    // rather than changing previous.
                    ctlComparison.OnSelectComparisonStrategyDelegate combined = (ctlComparison.OnSelectComparisonStrategyDelegate)Delegate.Combine(previous, value);
                    // The swap writes combined only if the field still equals previous, and
                    // returns the field's actual value either way, which becomes the base for a
                    // retry.
                    current = Interlocked.CompareExchange(ref selectComparisonHandler2, combined, previous);
                }
                while (current != (object)previous);
            }
            remove
            {
                // Same retry scheme as add, but removing instead of combining.
                ctlComparison.OnSelectComparisonStrategyDelegate current = selectComparisonHandler2;
                ctlComparison.OnSelectComparisonStrategyDelegate previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value, returns previous
                    // unchanged if value is absent, and returns null when the only handler is
                    // removed.
                    ctlComparison.OnSelectComparisonStrategyDelegate reduced = (ctlComparison.OnSelectComparisonStrategyDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref selectComparisonHandler2, reduced, previous);
                }
                while (current != (object)previous);
            }
        }

        /// <summary>
        /// Handlers for this event are kept in selectComparisonHandler, a separate field from the
        /// one used by OnSelectComparisonStrategy.
        /// </summary>
        public event ctlComparison.OnSelectComparisonStrategyDelegate OnSelectWhatIfStrategy
        {
            add
            {
                ctlComparison.OnSelectComparisonStrategyDelegate current = selectComparisonHandler;
                ctlComparison.OnSelectComparisonStrategyDelegate previous;
                do
                {
                    previous = current;
                    ctlComparison.OnSelectComparisonStrategyDelegate combined = (ctlComparison.OnSelectComparisonStrategyDelegate)Delegate.Combine(previous, value);
                    // The exchange succeeds only if no other thread changed the field since it was
                    // read; otherwise the loop retries with the newer list.
                    current = Interlocked.CompareExchange(ref selectComparisonHandler, combined, previous);
                }
                while (current != (object)previous);
            }
            remove
            {
                ctlComparison.OnSelectComparisonStrategyDelegate current = selectComparisonHandler;
                ctlComparison.OnSelectComparisonStrategyDelegate previous;
                do
                {
                    previous = current;
                    ctlComparison.OnSelectComparisonStrategyDelegate reduced = (ctlComparison.OnSelectComparisonStrategyDelegate)Delegate.Remove(previous, value);
                    // Retries until the reduced list is written over an unchanged field, as in the
                    // add accessor.
                    current = Interlocked.CompareExchange(ref selectComparisonHandler, reduced, previous);
                }
                while (current != (object)previous);
            }
        }
    }
}

/*
 * Holds the single-signal and aggregate chart settings in one serializable object, with both
 * fields kept out of the property grid and designer-generated code.
 */
using System;
using System.ComponentModel;
using fenviLin;


namespace beeAnalyzer
{
    [Serializable()]
    public class ChartTAG
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SingleSignal_Chart_Settings My_SingleSignal_Chart_Settings = new SingleSignal_Chart_Settings();

        /// <summary>
        /// Starts from Default_Aggregate_Chart_Settings rather than a new instance, unlike the
        /// single-signal field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Aggregate_Chart_Settings My_Aggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings;
    }
}

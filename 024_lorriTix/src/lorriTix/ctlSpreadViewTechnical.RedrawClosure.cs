/*
 * Small generic helpers that each read or set one property on a chart area, axis, control, form or
 * grid column, plus a closure that ties a view to a CointegrationPair so that pair's redraw can
 * run later as a call with no arguments.
 */
using System;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace lorriTix
{
    public partial class ctlSpreadViewTechnical : ctlSpreadViewControl, IDisposable
    {
        internal static ElementPosition GetInnerPlotPosition<T>(T chartArea, char code, short seed) where T : ChartArea
        {
            return chartArea.InnerPlotPosition as ElementPosition;
        }

        /// <summary>
        /// Both fields must be assigned before InvokeRedraw runs, because a null owner throws
        /// NullReferenceException there.
        /// </summary>
        internal sealed class RedrawClosure
        {
            public ctlSpreadViewTechnical owner;
            public CointegrationPair pair;

            /// <summary>
            /// The signature fits a parameterless delegate, so it can be queued without arguments.
            /// </summary>
            internal void InvokeRedraw()
            {
                owner.Redraw(pair);
            }
        }

        internal static void SetLabelAutoFit<T>(T axis, bool value, int code, char seed) where T : Axis
        {
            axis.IsLabelAutoFit = value;
        }

        internal static void SetHeight<T>(T control, int value, short code, short seed) where T : Control
        {
            control.Height = value;
        }

        internal static void SetHasDefault<T>(T form, bool value, int code, char seed) where T : frmDataManagerColumns_dotnetbar
        {
            form.HasDefault = value;
        }

        internal static void SetWidth<T>(T column, int value, int code, short seed) where T : GridColumn
        {
            column.Width = value;
        }
    }
}

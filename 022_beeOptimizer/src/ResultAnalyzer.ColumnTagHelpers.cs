/*
 * Nested helpers inside the ResultAnalyzer form. ColumnTAG holds static generic wrappers, and each
 * one forwards a single property write, property read or method call to a WinForms, chart,
 * SuperGrid, DotNetBar or gauge object. OptimizationRowSelectionArgs carries the settings of one
 * chosen optimization result as event data. AreaMicroChartEditControl is a grid micro-chart editor
 * preset to draw area charts. The wrappers share no state and need no call order, so each can be
 * used on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.Chart.WinForm;
using Nevron.Chart;
using fenviLin;
using calneVo;
using beeOptimizer;
using beeOptimizer.My;
using beeUI;
using beeScripts;
using DataFeed;
using zalneBex;
using beeUserFunctionManager;
using System.Windows.Forms.DataVisualization;
using System.Runtime.InteropServices.ComTypes;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        public partial class ColumnTAG
        {
            /// <summary>
            /// The generic constraint accepts any Control subclass without a cast at the call site,
            /// and the value is written straight to TabIndex.
            /// </summary>
            internal static void SetTabIndex<T0>(T0 control, int tabIndex, short checkA, char checkB) where T0 : System.Windows.Forms.Control
            {
                control.TabIndex = tabIndex;
            }

            internal static void SetAutoScaleMode<T0>(T0 container, System.Windows.Forms.AutoScaleMode mode, short checkA, char checkB) where T0 : System.Windows.Forms.ContainerControl
            {
                container.AutoScaleMode = mode;
            }

            /// <summary>
            /// The VB runtime check throws when the target is a value type, because a lock taken on
            /// a boxed copy would never be shared between threads.
            /// </summary>
            internal static void CheckSyncLockTarget<T0>(T0 target, int checkA, char checkB)
            {
                Microsoft.VisualBasic.CompilerServices.ObjectFlowControl.CheckForSyncLockOnValueType(target);
            }

            /// <summary>
            /// Cancel marks every token issued by this source as cancelled and runs the registered
            /// callbacks on the calling thread, so exceptions from those callbacks surface here.
            /// </summary>
            internal static void CancelSource<T0>(T0 source, short checkA, int checkB) where T0 : System.Threading.CancellationTokenSource
            {
                source.Cancel();
            }

            internal static SuperTabControlBox GetControlBox<T0>(T0 tabControl, int checkA, int checkB) where T0 : SuperTabControl
            {
                return tabControl.ControlBox;
            }

            internal static SubItemsCollection GetTabs<T0>(T0 tabControl, short checkA, char checkB) where T0 : SuperTabControl
            {
                return tabControl.Tabs;
            }

            internal static void InitializeChart<T0>(T0 chart, int checkA, char checkB) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
            {
                beeUI.ChartHelpers.InitializeChartControl(chart);
            }

            internal static void EndGridDataUpdate<T0>(T0 panel, char checkA, int checkB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
            {
                panel.EndDataUpdate();
            }

            /// <summary>
            /// Both arguments are first held as System.Type locals, so the comparison is written
            /// against Type rather than the type parameters; two null arguments compare as equal.
            /// </summary>
            internal static bool TypesEqual<T0, T1>(T1 left, T0 right, char checkA, short checkB) where T0 : System.Type where T1 : System.Type
            {
                System.Type leftType = left;
                System.Type rightType = right;
                return leftType == rightType;
            }

            /// <summary>
            /// Delegate.Remove takes the last occurrence of value's invocation list out of source.
            /// It returns source unchanged when value is not found and null when nothing remains,
            /// so callers must store the returned delegate.
            /// </summary>
            internal static System.Delegate RemoveDelegate<T0, T1>(T1 source, T0 value, int checkA, char checkB) where T0 : System.Delegate where T1 : System.Delegate
            {
                return System.Delegate.Remove(source, value);
            }

            /// <summary>
            /// Name and value are cast through object to string. A non-string argument throws
            /// InvalidCastException at run time, while null passes through as null.
            /// </summary>
            internal static void SetCustomProperty<T0, T1, T2>(T1 properties, T2 name, T0 value, short checkA, short checkB) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties where T2 : class
            {
                properties[(string)(object)name] = (string)(object)value;
            }

            internal static System.Windows.Forms.DataVisualization.Charting.ChartElementType GetElementType<T0>(T0 hitTest, char checkA, int checkB) where T0 : System.Windows.Forms.DataVisualization.Charting.HitTestResult
            {
                return hitTest.ChartElementType;
            }

            internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetRows<T0>(T0 container, char checkA, short checkB) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
            {
                return container.Rows;
            }

            internal static void DisposeComponent<T0>(T0 component, int checkA, int checkB) where T0 : System.ComponentModel.Component
            {
                component.Dispose();
            }

            internal static void SetScaleLocation<T0>(T0 scale, System.Drawing.PointF location, short checkA, short checkB) where T0 : DevComponents.Instrumentation.GaugeLinearScale
            {
                scale.Location = location;
            }
        }
        public partial class OptimizationRowSelectionArgs : EventArgs
        {
            /// <summary>
            /// Each optimized parameter is keyed by name, and both names and values are kept as
            /// strings.
            /// </summary>
            public Dictionary<string, string> parameters;
            public int quantity;
            public double amount;
            public double initialCapital;
            /// <summary>
            /// The daily default only holds until the constructor runs, because the constructor
            /// always overwrites tf with its timeframe argument.
            /// </summary>
            public TimeFrame tf = TimeFrame.d_1_days;
            public BacktestTrailingMode trailingStopMode;
            public OptimizationRowSelectionArgs(Dictionary<string, string> p, int q, double a, double i, TimeFrame timeframe, BacktestTrailingMode trailMode)
            {
                parameters = p;
                quantity = q;
                amount = a;
                initialCapital = i;
                tf = timeframe;
                trailingStopMode = trailMode;
            }

            /// <summary>
            /// Reads the timestamp of any bar type that implements BarInterface.
            /// </summary>
            internal static System.DateTime GetBarDate<T0>(T0 bar, int checkA, int checkB) where T0 : DataFeed.BarInterface
            {
                return bar.Date;
            }
        }
        /// <summary>
        /// Used as the editor for grid cells that show an area-style micro chart.
        /// </summary>
        private sealed class AreaMicroChartEditControl : GridMicroChartEditControl
        {
            public AreaMicroChartEditControl()
            {
                this.ChartType = DevComponents.DotNetBar.eMicroChartType.Area;
                // Color is a struct, so the theme's base color is copied once at construction. A
                // later theme change does not recolour controls that already exist.
                this.AreaChartStyle.AreaColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
                this.AntiAlias = true;
            }
        }
    }
}

/*
 * Static helpers in this part of ChartPanel each forward one value to a single property or method
 * of a chart, axis, label, grid, slider, tab control, panel or strategy object, or return one
 * value from it. Generic constraints let callers pass any derived type without casting at the call
 * site. The static constructor loads resources before any helper runs, and the helpers share no
 * other state, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using galdaLio;
using IxroLio.UI;

namespace App.Charting
{
    internal sealed partial class ChartPanel : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        static ChartPanel()
        {
            // A static constructor runs once, before the first static member is used or the first
            // instance is created, so resources are initialized before any helper below executes.
            IxroLio.Hedging.Properties.Resources.InitializeResources();
        }

        [System.Security.SecuritySafeCritical]
        internal static SeriesCollection GetChartSeries<TChart>(TChart chart, short key1, short key2)
            where TChart : Chart
        {
            // Returns the chart's own series collection, so adding or removing series through it
            // changes what the chart draws.
            return chart.Series;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAxisColors<TAxis>(TAxis axis, Color color, char key1, short key2)
            where TAxis : Axis
        {
            // Line and title get the same color so the axis reads as one unit; tick label color is
            // set separately through SetLabelForeColor.
            axis.LineColor = color;
            axis.TitleForeColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelForeColor<TLabel>(TLabel label, Color color, short key1, short key2)
            where TLabel : LabelStyle
        {
            label.ForeColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementName<TElement, TName>(TElement element, TName name, char key1, int key2)
            where TElement : ChartNamedElement where TName : class
        {
            // The double cast compiles for any reference type but throws InvalidCastException at
            // run time unless name is a string or null.
            element.Name = (string)(object)name;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlDock<TControl>(TControl control, DockStyle dock, char key1, int key2)
            where TControl : Control
        {
            control.Dock = dock;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTitleDockedArea<TTitle, TArea>(TTitle title, TArea area, int key1, char key2)
            where TTitle : Title where TArea : class
        {
            // The title is docked by the name of a chart area, and the same string-only cast as in
            // SetElementName applies to area.
            title.DockedToChartArea = (string)(object)area;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSliderRange<TSlider>(TSlider slider, NRange1DD range, short key1, short key2)
            where TSlider : NRangeSlider
        {
            // Replaces the slider's whole range with the given one-dimensional range value.
            slider.Range = range;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPointIsEmpty<TPoint>(TPoint point, bool isEmpty, int key1, int key2)
            where TPoint : DataPoint
        {
            // A point marked empty keeps its place in the series but is drawn using the series'
            // empty point style rather than its own values.
            point.IsEmpty = isEmpty;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridRow GetCellRow<TCell>(TCell cell, char key1, char key2)
            where TCell : GridCell
        {
            return cell.GridRow;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGridRowHeights<TPanel>(TPanel panel, int value, short selector, char selectorKey)
            where TPanel : GridPanel
        {
            // Selects the property from selector XOR selectorKey minus 115: a result of 115 sets
            // DefaultRowHeight, 116 sets RowHeaderIndexOffset, 117 sets VirtualRowHeight. Any
            // other result leaves the panel unchanged without raising an error.
            switch ((selector ^ selectorKey) - 115)
            {
                case 0:
                    panel.DefaultRowHeight = value;
                    break;

                case 1:
                    panel.RowHeaderIndexOffset = value;
                    break;

                case 2:
                    panel.VirtualRowHeight = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static InputButtonSettings GetButtonSettings<TControl>(TControl control, short key1, char key2)
            where TControl : VisualControlBase
        {
            // Returns the settings object of the second custom input button, so callers change
            // that button by modifying the returned object.
            return control.ButtonCustom2;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTabStyle<TTabControl>(TTabControl tabControl, eSuperTabStyle style, int key1, int key2)
            where TTabControl : SuperTabControl
        {
            tabControl.TabStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlHeight<TControl>(TControl control, int height, int key1, short key2)
            where TControl : Control
        {
            control.Height = height;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetControlWidth<TControl>(TControl control, char key1, int key2)
            where TControl : Control
        {
            return control.Width;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDisabledBackColor<TPanel>(TPanel panel, Color color, int key1, int key2)
            where TPanel : PanelEx
        {
            panel.DisabledBackColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemAlignment<TStyle>(TStyle style, StringAlignment alignment, char key1, int key2)
            where TStyle : ItemStyle
        {
            style.Alignment = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static void CopyStrategyData<TSource, TTarget>(TTarget target, TSource source, bool flag, char key1, short key2)
            where TSource : StrategyContext where TTarget : StrategyContext
        {
            // Target comes first in the parameter list; the flag is passed straight through to
            // CopyUnderlyingData.
            target.CopyUnderlyingData(source, flag);
        }

        [System.Security.SecuritySafeCritical]
        internal static Trade FindTradeById<TList>(TList trades, Guid id, int key1, int key2)
            where TList : TradeList
        {
            // The as cast yields null whenever the lookup result is not a Trade, so callers must
            // check for null before use.
            return trades.FindTrade(id) as Trade;
        }
    }
}

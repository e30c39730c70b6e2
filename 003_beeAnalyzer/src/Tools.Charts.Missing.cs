using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    // Tools' helpers that the report classes call and no file holds, written
    // from their callers and the methods beside them.
    public partial class Tools
    {
        // the value as text in the format, or the symbol's name for NaN (as 022's CommonModule.FormatDouble)
        internal static string DoubleToString(double value, string format, DoubleToStringNaNSymbol nanSymbol)
        {
            return double.IsNaN(value) ? nanSymbol.ToString() : value.ToString(format);
        }

        // the colour drop-down's image: a swatch of its selected colour (as the single-measure chart's
        // GetImageFromColor draws it)
        internal static Image GetImageColorForDD(ColorPickerDropDown colorPicker)
        {
            Image image = new Bitmap(46, 46);
            using (Graphics graphic = Graphics.FromImage(image))
            using (SolidBrush brush = new SolidBrush(colorPicker.SelectedColor))
            {
                graphic.FillRectangle(brush, new Rectangle(0, 0, 46, 46));
            }
            return image;
        }

        // the drawing ribbon of a chart report: creates the drawing buttons the caller keeps, hooks each
        // click handler to its button and returns them in one ribbon bar (the callers take a List<RibbonBar>).
        // The buttons' images are not pinned: none is set.
        internal static object GetRibbonBar(ref ButtonItem freehandDraw, ref ButtonItem lineDraw, ref ButtonItem clear, ref ButtonItem undo, ref ButtonItem redo, ref ColorPickerDropDown colorPicker, ref SingletonImagesManager imageManager, ButtonItem_Click freehandClick, ButtonItem_Click lineClick, ButtonItem_Click clearClick, ButtonItem_Click undoClick, ButtonItem_Click redoClick, ButtonItem_Click colorClick)
        {
            freehandDraw = new ButtonItem();
            lineDraw = new ButtonItem();
            clear = new ButtonItem();
            undo = new ButtonItem();
            redo = new ButtonItem();
            colorPicker = new ColorPickerDropDown();
            freehandDraw.Click += new EventHandler(freehandClick);
            lineDraw.Click += new EventHandler(lineClick);
            clear.Click += new EventHandler(clearClick);
            undo.Click += new EventHandler(undoClick);
            redo.Click += new EventHandler(redoClick);
            colorPicker.Click += new EventHandler(colorClick);
            RibbonBar bar = new RibbonBar();
            bar.Items.Add(freehandDraw);
            bar.Items.Add(lineDraw);
            bar.Items.Add(clear);
            bar.Items.Add(undo);
            bar.Items.Add(redo);
            bar.Items.Add(colorPicker);
            return new List<RibbonBar> { bar };
        }

        // the help documents (name -> content) the report window shows; where they come from is in no file and
        // can't be worked out: none are loaded (an empty set, which the window keeps as loaded)
        internal static Dictionary<string, byte[]> GetDynamicHelp()
        {
            return new Dictionary<string, byte[]>();
        }

        // the obfuscated pieces' name of ApplyAggregateChartSettings (Tools.cs): the equity report's pieces call it
        // with the chart, the aggregate chart settings and the refresh flag, where their plain twin
        // (BackTestReport_AGGREGATE_ChartDotNet_Equity.EquityCurve.cs) calls ApplyAggregateChartSettings
        internal static void Ⴀ(MyChart chart, fenviLin.Aggregate_Chart_Settings settings, bool update)
        {
            ApplyAggregateChartSettings(chart, settings, update);
        }

        // the obfuscated pieces' name of GetRibbonBar (same arguments)
        internal static object Ⴄ(ref ButtonItem freehandDraw, ref ButtonItem lineDraw, ref ButtonItem clear, ref ButtonItem undo, ref ButtonItem redo, ref ColorPickerDropDown colorPicker, ref SingletonImagesManager imageManager, ButtonItem_Click freehandClick, ButtonItem_Click lineClick, ButtonItem_Click clearClick, ButtonItem_Click undoClick, ButtonItem_Click redoClick, ButtonItem_Click colorClick)
        {
            return GetRibbonBar(ref freehandDraw, ref lineDraw, ref clear, ref undo, ref redo, ref colorPicker, ref imageManager, freehandClick, lineClick, clearClick, undoClick, redoClick, colorClick);
        }
    }
}

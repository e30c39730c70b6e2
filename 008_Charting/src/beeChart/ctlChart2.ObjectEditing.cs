/*
 * Edits whichever drawing object is selected on StockChartX1. The method reads the object's id and
 * type, then its colour, line style and weight, and for some types also its font and five numeric
 * parameters. It passes these to a StrategySettingsForm and, if the user clicks OK, writes the
 * edited values back to the chart. Horizontal support lines also have a ChartHLine entry in
 * horizontalLines, keyed by object id, which holds the line's price and an alert flag. Turning the
 * alert on checks speechStatusHandler and may show a task dialog. The method returns early, with
 * no dialog, when nothing usable is selected, the type is not handled, or a value read from the
 * chart fails the sanity check.
 */
using calneVo;
using beeChart.Resources;
using zalneBex;
using Charting;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        public void EditSelectedObject()
        {
            // The selected object's id is the key for every later read from and write to the chart
            // and for the horizontalLines map.
            string line_id = Resources.frmSelectChart.GetSelectedKey(StockChartX1, 'ή', 'ί');

            // If the id equals this fixed lookup string, there is no object to edit, so the method
            // stops before reading anything else.
            if (line_id == ControllerSelectionForm.LookupString('l', 6, 1681117270))
            {
                return;
            }

            STOCKCHARTXLib.SelectedObjectType type = Properties.Resources.GetSelectedObjectType(StockChartX1, line_id, 735, 'ˮ');

            // The font is read before the dialog and written back after it only for these five
            // types.
            bool with_font = type == STOCKCHARTXLib.SelectedObjectType.Text
                || type == STOCKCHARTXLib.SelectedObjectType.HSupport
                || type == STOCKCHARTXLib.SelectedObjectType.Callout
                || type == STOCKCHARTXLib.SelectedObjectType.Curved
                || type == STOCKCHARTXLib.SelectedObjectType.FibRetracement;

            // These starting values act as sentinels: unless the matching case overwrites them,
            // the check after the switch rejects Color.Empty, a negative style and a weight of
            // zero or less.
            Font font = null;
            Color color = Color.Empty;
            int style = -1;
            int weight = -1;
            bool parameters_enabled = false;

            // The list stays empty for every type except HSupport, Curved and FibRetracement, each
            // of which adds exactly five values.
            List<double> parameters = new List<double>();

            switch (type)
            {
                // For these plain shapes only colour, style and weight are read; the form gets an
                // empty parameter list with parameters disabled.
                case STOCKCHARTXLib.SelectedObjectType.Line:
                case STOCKCHARTXLib.SelectedObjectType.Ray:
                case STOCKCHARTXLib.SelectedObjectType.Rectangle:
                case STOCKCHARTXLib.SelectedObjectType.Screen:
                case STOCKCHARTXLib.SelectedObjectType.Fan:
                case STOCKCHARTXLib.SelectedObjectType.Circle:
                case STOCKCHARTXLib.SelectedObjectType.Triangle:
                case STOCKCHARTXLib.SelectedObjectType.Ellipse:
                case STOCKCHARTXLib.SelectedObjectType.Arc:
                case STOCKCHARTXLib.SelectedObjectType.Channel:
                case STOCKCHARTXLib.SelectedObjectType.QuadLine:
                case STOCKCHARTXLib.SelectedObjectType.GannLine:
                case STOCKCHARTXLib.SelectedObjectType.GannFan:

                    color = BacktestChartPanel.GetObjectColor(StockChartX1, line_id, 'φ', 'ή');
                    style = frmSelectChartGroup.GetStockObjectStyle(StockChartX1, line_id, 'Ω', 897);
                    weight = frmSelectChartGroup.GetStockObjectStyle(StockChartX1, line_id, 'ƿ', 406);

                    break;

                // HSupport and Curved read five line-study parameters, but parameters_enabled
                // stays false, so the form gets the values without parameter editing switched on.
                case STOCKCHARTXLib.SelectedObjectType.HSupport:
                case STOCKCHARTXLib.SelectedObjectType.Curved:

                    color = BacktestChartPanel.GetObjectColor(StockChartX1, line_id, 'ŭ', 'ą');
                    style = frmSelectChartGroup.GetStockObjectStyle(StockChartX1, line_id, 'ʶ', 670);
                    weight = frmSelectChartGroup.GetStockObjectStyle(StockChartX1, line_id, '˚', 755);

                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 1, 912, 'Ϲ'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 2, 841, '̠'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 3, 789, 'ͼ'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 4, 366, 'ć'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 5, 493, 'Ƅ'));

                    break;

                // FibRetracement is the only type that turns parameters_enabled on.
                case STOCKCHARTXLib.SelectedObjectType.FibRetracement:

                    color = BacktestChartPanel.GetObjectColor(StockChartX1, line_id, 'ȕ', 'ɽ');
                    style = frmSelectChartGroup.GetStockObjectStyle(StockChartX1, line_id, '˒', 762);
                    weight = frmSelectChartGroup.GetStockObjectStyle(StockChartX1, line_id, 'ș', 560);
                    parameters_enabled = true;

                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 1, 881, '̘'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 2, 1017, 'ΐ'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 3, 911, 'Ϧ'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 4, 663, '˾'));
                    parameters.Add(CodeEventArgs.GetLineStudyParam(StockChartX1, line_id, 5, 825, '͐'));

                    break;

                // Text and Callout get a fixed style of 0 and weight of 1, so they pass the check
                // on colour alone; the style and weight the form returns are not written back for
                // them.
                case STOCKCHARTXLib.SelectedObjectType.Text:
                case STOCKCHARTXLib.SelectedObjectType.Callout:

                    color = BacktestChartPanel.GetObjectColor(StockChartX1, line_id, 'ǹ', 'Ƒ');
                    style = 0;
                    weight = 1;

                    break;

                // Any type not listed above, for example one with no case here, leaves without
                // showing the dialog.
                default:

                    return;
            }

            // For example, a Line whose weight reads as 0 fails weight <= 0 and returns here with
            // no dialog.
            if (color == Color.Empty || style < 0 || weight <= 0)
            {
                return;
            }

            if (with_font)
            {
                string font_name = TradeParams.ReadChartText(StockChartX1, line_id, 937, 'ϐ');
                int font_size = Resources.ctlChartRibbon.FetchItemFontSize(StockChartX1, line_id, 753, 677);
                bool bold = Resources.DataManager.ReadItemFlag(StockChartX1, line_id, 'ř', 374);
                bool italic = beeOptimizationDialogManager.ResolveItemFlag(StockChartX1, line_id, 470, 497);
                bool strikeout = SettingsPanel.IsItemFontStrikeOut(StockChartX1, line_id, 979, 'ϔ');
                bool underline = beeOptimizationDialogManager.ResolveItemFlag(StockChartX1, line_id, 748, 708);

                // Each flag adds its style by bitwise OR, and Regular is zero, so an unset flag
                // adds nothing: bold and underline set gives Bold | Underline.
                FontStyle font_style = (bold ? FontStyle.Bold : FontStyle.Regular) | (italic ? FontStyle.Italic : FontStyle.Regular) | (strikeout ? FontStyle.Strikeout : FontStyle.Regular) | (underline ? FontStyle.Underline : FontStyle.Regular);

                font = new Font(new FontFamily(font_name), font_size, font_style);
            }

            bool has_line = false;
            bool with_alert = false;

            // has_line ends up true only when horizontalLines already holds an entry for this id;
            // with_alert is copied from that entry when it is non-null.
            if (type == STOCKCHARTXLib.SelectedObjectType.HSupport)
            {
                has_line = true;

                ChartHLine existing_line;

                if (horizontalLines.TryGetValue(line_id, out existing_line))
                {
                    if (existing_line != null)
                    {
                        with_alert = existing_line.WithAlert;
                    }
                }
                else
                {
                    has_line = false;
                }
            }

            double? threshold = null;

            if (type == STOCKCHARTXLib.SelectedObjectType.HSupport)
            {
                // Only HSupport gets a threshold: the object's start value, shown in the form as
                // the line's price. For all other types it stays null.
                threshold = new System.Nullable<double>(Resources.frmOptimizeParameter.ReadStartValue(StockChartX1, line_id, 'ĩ', 317));
            }

            // The dialog's results are its properties (HeaderColor, Value, IsEnabled, Values: the one
            // colour, number, flag and list it returns).
            using (StrategySettingsForm form = new StrategySettingsForm(color, style, weight, with_font, font, threshold, parameters_enabled, parameters, has_line, with_alert))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The chosen colour is converted to an OLE colour and cast to uint, which is
                    // the form set_ObjectColor takes.
                    this.StockChartX1.set_ObjectColor(line_id, (uint)System.Drawing.ColorTranslator.ToOle(form.HeaderColor));

                    if (type != STOCKCHARTXLib.SelectedObjectType.Text && type != STOCKCHARTXLib.SelectedObjectType.Callout)
                    {
                        // The form's ItemCount and ColumnCount are written back as the object's
                        // style and weight.
                        this.StockChartX1.set_ObjectStyle(line_id, form.ItemCount);
                        this.StockChartX1.set_ObjectWeight(line_id, form.ColumnCount);
                    }

                    if (with_font)
                    {
                        // The font size is truncated to an int, so a size of 10.5 chosen in the
                        // dialog is stored as 10.
                        this.StockChartX1.SetObjectFont(line_id, form.SelectedFont.Name, (int)form.SelectedFont.Size, form.SelectedFont.Bold, form.SelectedFont.Italic, form.SelectedFont.Underline, form.SelectedFont.Strikeout);
                    }

                    if (type == STOCKCHARTXLib.SelectedObjectType.HSupport)
                    {
                        // The start and end records are kept, and both price values are set to
                        // form.Value, so the line stays horizontal but moves to the new price.
                        this.StockChartX1.SetObjectPosition(line_id, this.StockChartX1.GetObjectStartRecord(line_id), form.Value, this.StockChartX1.GetObjectEndRecord(line_id), form.Value);

                        ChartHLine line;

                        // If the id has no entry, TryGetValue leaves line null, and the branch
                        // below creates one.
                        horizontalLines.TryGetValue(line_id, out line);

                        if (line == null)
                        {
                            // A new entry is built from the new price, the last price of
                            // backtest.Bars and the alert flag, then added under the object's id.
                            line = new ChartHLine(form.Value, ParameterInputForm.GetLastPriceOf(backtest.Bars, 'ʌ', 705), form.IsEnabled);

                            horizontalLines.TryAdd(line_id, line);
                        }
                        else
                        {
                            // An existing entry is updated in place. The lambda passed to
                            // AddOrUpdate returns that same object, so the map keeps it under the
                            // id.
                            ChartSettingsPanel.SetLinePrice(line, form.Value, ParameterInputForm.GetLastPriceOf(backtest.Bars, 'ę', 340), 852, 'ͷ');

                            line.WithAlert = form.IsEnabled;

                            horizontalLines.AddOrUpdate(line_id, line, (key, existing) => line);
                        }

                        // The alert checks below run only when the line's alert is on; with it
                        // off, nothing more happens for HSupport.
                        if (line.WithAlert)
                        {
                            // If speechStatusHandler is null or returns null, alerts_enabled has
                            // no value and the method ends here.
                            bool? alerts_enabled = speechStatusHandler?.Invoke();

                            if (!alerts_enabled.HasValue)
                            {
                                return;
                            }

                            if (!alerts_enabled.Value)
                            {
                                // When alerts are currently disabled, this asks the user through a
                                // task dialog with localized texts and two button captions.
                                int result = Resources.DataManager.ShowTaskDialog(
                                    Resources.ctlChart.LocalizedText04(),
                                    Resources.ctlChart.LocalizedText02(),
                                    new string[] { Resources.ctlChart.LocalizedText01(), Resources.ctlChart.LocalizedText03() },
                                    (IWin32Window)null,
                                    Resources.frmEditData.DecodeString(typeof(Resources.frmSelectChart), 1554630103, 1),
                                    Resources.frmEditData.DecodeString(typeof(ctlChart2.IndicatorHolder), 1554630099, 5),
                                    false,
                                    Resources.frmEditData.DecodeString(typeof(TradeParams), 1554630103, 1),
                                    'G',
                                    9);

                                // Only a result of 100 raises DrawingLineStudyChanged with true;
                                // any other answer leaves alerts as they are.
                                if (result == 100)
                                {
                                    DrawingLineStudyChanged?.Invoke(this, true);
                                }
                            }
                        }
                    }

                    if (type == STOCKCHARTXLib.SelectedObjectType.FibRetracement)
                    {
                        // The five values from form.Values are written to line-study parameters 1
                        // to 5 on chartTitle. Values must hold at least five entries, or indexing
                        // throws; the form was given the five values read above.
                        StockChartX1.set_LineStudyParam(chartTitle, 1, form.Values[0]);
                        StockChartX1.set_LineStudyParam(chartTitle, 2, form.Values[1]);
                        StockChartX1.set_LineStudyParam(chartTitle, 3, form.Values[2]);
                        StockChartX1.set_LineStudyParam(chartTitle, 4, form.Values[3]);
                        StockChartX1.set_LineStudyParam(chartTitle, 5, form.Values[4]);
                    }
                }
            }
        }
    }
}

/*
 * Edits renko price-style settings in a panel of combo boxes, numeric inputs, a check box and
 * color pickers. SetParameters keeps the given RenkoParameters object, and ApplyParameters2 copies
 * its values into the controls. GetParameters then writes the control values back into that same
 * stored object through BuildParameters and returns it. Event handlers keep the controls
 * consistent: the box size mode enables only the input that mode uses, and the last-price-line
 * check enables that line's color, width and style controls. The line-style list is owner-drawn
 * with a preview of each dash pattern, and GetParameters returns null until parameters have been
 * set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using unvell.D2DLib;
using beeUI;

namespace App.ChartSettings
{
    /// <summary>
    /// Represents the control for settings of the renko style of the chart price
    /// </summary>
    internal sealed partial class RenkoStyleEditor : PriceStyleSettingsPanel
    {
        #region Properties
        /// <summary>
        /// Holds the object last passed to SetParameters, and is null until SetParameters gets a
        /// RenkoParameters. BuildParameters edits and returns this same instance, so the caller's
        /// parameters object is changed in place.
        /// </summary>
        private StockChartDX.RenkoParameters renkoParameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the controls, tags the panel with the renko price style, fills the three lists
        /// and then hooks the handlers.
        /// </summary>
        public RenkoStyleEditor()
        {
            InitializeComponent();
            SetPriceStyle(StockChartDX.PriceStyleEnum.psRenko);
            // double.Epsilon is the smallest positive double, so this lower bound keeps both box
            // size inputs above zero.
            panelControls.DoubleInput.MinValue = double.Epsilon;
            percentBoxSizeInput.MinValue = double.Epsilon;
            panelControls.ComboBox.Items.Clear();
            // Each PriceSourceEnum value is added boxed as itself, so SelectedItem casts straight
            // back to the enum and Items.IndexOf in ApplyParameters2 finds a value by equality.
            foreach (StockChartDX.RenkoParameters.PriceSourceEnum priceSource in Enum.GetValues(typeof(StockChartDX.RenkoParameters.PriceSourceEnum)).Cast<StockChartDX.RenkoParameters.PriceSourceEnum>())
            {
                panelControls.ComboBox.Items.Add(priceSource);
            }
            boxSizeModeComboBox.Items.Clear();
            // Same pattern as the price sources: the items are the BoxSizeMode values, which
            // OnBoxSizeModeChanged and BuildParameters cast back directly.
            foreach (StockChartDX.RenkoParameters.BoxSizeMode boxSizeMode in Enum.GetValues(typeof(StockChartDX.RenkoParameters.BoxSizeMode)).Cast<StockChartDX.RenkoParameters.BoxSizeMode>())
            {
                boxSizeModeComboBox.Items.Add(boxSizeMode);
            }
            lastPriceLineStyleComboBox.Items.Clear();
            // Each available dash style goes to the helper with its display name and its value as
            // an int; OnLineStyleDrawItem later reads a dash style back from each ComboItem's
            // Value.
            foreach (KeyValuePair<string, D2DDashStyle> dashStyle in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                StrategySettingsDialog.FillComboBox(lastPriceLineStyleComboBox, dashStyle.Key, (int)dashStyle.Value, 'ʉ', 651);
            }
            beeUI.ComboItem.SetComboItem(lastPriceLineStyleComboBox, 2);
            // Handlers are attached after the lists are filled, so selections made later by
            // ApplyParameters2 reach them.
            panelControls.EnableCheck.CheckedChanged += OnLastPriceLineCheckedChanged;
            lastPriceLineStyleComboBox.DrawItem += OnLineStyleDrawItem;
            boxSizeModeComboBox.SelectedIndexChanged += OnBoxSizeModeChanged;
        }
        #endregion

        #region Methods
        /// <summary>Returns the parameters of the chart price style on the basis of the entered control settings</summary>
        /// <returns>The parameters of the chart price style</returns>
        public override StockChartDX.PriceStyleParameters GetParameters()
        {
            // Returns null until SetParameters has received a RenkoParameters.
            return BuildParameters();
        }
        /// <summary>Displays the parameters of the chart price style in the control</summary>
        /// <param name="parameters">The parameters of the chart price style</param>
        public override void SetParameters(StockChartDX.PriceStyleParameters parameters)
        {
            // Parameters of any other type are ignored, leaving both the stored object and the
            // controls as they were.
            if (parameters is StockChartDX.RenkoParameters renko)
            {
                this.renkoParameters = renko;
                ApplyParameters2(renko);
            }
        }
        #endregion

        #region Event handlers
        /// <summary>Обработчик события изменения состояния элемента выбора режима вычисления стоимости бокса</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBoxSizeModeChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected yet; the cast below relies on the
            // items being the BoxSizeMode values added in the constructor.
            if (boxSizeModeComboBox.SelectedItem != null)
            {
                try
                {
                    StockChartDX.RenkoParameters.BoxSizeMode boxSizeMode = (StockChartDX.RenkoParameters.BoxSizeMode)boxSizeModeComboBox.SelectedItem;
                    // Every mode-specific control is disabled first, and the switch then
                    // re-enables one label and one input, so a mode outside the three cases leaves
                    // all six disabled. For example, Percent enables only percentBoxSizeLabel and
                    // percentBoxSizeInput.
                    panelControls.ValueLabel.Enabled = false;
                    percentBoxSizeLabel.Enabled = false;
                    boxSizeLabel.Enabled = false;
                    atrPeriodsInput.Enabled = false;
                    percentBoxSizeInput.Enabled = false;
                    panelControls.DoubleInput.Enabled = false;
                    switch (boxSizeMode)
                    {
                        case StockChartDX.RenkoParameters.BoxSizeMode.Manual:
                            boxSizeLabel.Enabled = true;
                            panelControls.DoubleInput.Enabled = true;
                            break;
                        case StockChartDX.RenkoParameters.BoxSizeMode.Percent:
                            percentBoxSizeLabel.Enabled = true;
                            percentBoxSizeInput.Enabled = true;
                            break;
                        case StockChartDX.RenkoParameters.BoxSizeMode.Atr:
                            panelControls.ValueLabel.Enabled = true;
                            atrPeriodsInput.Enabled = true;
                            break;
                    }
                }
                catch { }
            }
        }
        #endregion

        #region Methods - Get/Set control parameters
        /// <summary>Отображает параметры стиля цены</summary>
        /// <param name="parameters">Параметры стиля цены</param>
        public override void ApplyParameters2(StockChartDX.PriceStyleParameters parameters)
        {
            // Only the controls are updated here; renkoParameters is not changed, so
            // BuildParameters still writes into whatever SetParameters stored.
            if (parameters is StockChartDX.RenkoParameters renko)
            {
                int index = panelControls.ComboBox.Items.IndexOf(renko.PriceSource);
                // IndexOf gives -1 for a value missing from the list, and in that case the current
                // selection is kept.
                if (index >= 0)
                {
                    panelControls.ComboBox.SelectedIndex = index;
                }
                // Setting SelectedIndex raises SelectedIndexChanged when the index changes, which
                // runs OnBoxSizeModeChanged to enable the matching input.
                index = boxSizeModeComboBox.Items.IndexOf(ChartControlHelpers.GetBoxSizeMode(renko, 714, 683));
                if (index >= 0)
                {
                    boxSizeModeComboBox.SelectedIndex = index;
                }

                // All three box size inputs are filled whatever the mode, so switching modes in
                // the editor shows the stored value for each.
                panelControls.DoubleInput.Value = CandlesFootprintStyleEditor.GetRenkoBoxSize(renko, 125, 117);
                percentBoxSizeInput.Value = PointAndFigureStyleForm.GetRenkoBoxSize(renko, 868, 811);
                atrPeriodsInput.Value = renko.AtrPeriods;

                panelControls.EnableCheck.Checked = ColoredAreasForm.GetRenkoLastPriceFlag(renko, 795, 790);

                upColorPicker.SelectedColor = renko.UpColor.ToGDIColor();
                downColorPicker.SelectedColor = renko.DownColor.ToGDIColor();
                panelControls.ColorButton.SelectedColor = renko.BorderColor.ToGDIColor();
                lastPriceLineColorPicker.SelectedColor = renko.LastPriceLineColor.ToGDIColor();
                // Width is rounded to the nearest int with banker's rounding and raised to at
                // least 1, the integer input's minimum: 0.4 gives 1, 2.5 gives 2 and 3.6 gives 4.
                panelControls.IntegerInput.Value = Math.Max((int)Math.Round((double)renko.LastPriceLineWidth), 1);
                beeUI.ComboItem.SetComboItem(lastPriceLineStyleComboBox, (int)renko.LastPriceLineStyle);
                // Called directly because setting Checked raises CheckedChanged only when the
                // value changes; this keeps the line controls' enabled state in step either way.
                OnLastPriceLineCheckedChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>Returns the parameters of the chart price style on the basis of the entered control settings</summary>
        /// <returns>The parameters of the chart price style</returns>
        private StockChartDX.RenkoParameters BuildParameters()
        {
            // Without a stored object there is nothing to fill, so GetParameters returns null.
            if (renkoParameters == null) return null;

            // An empty selection keeps the stored price source.
            if (panelControls.ComboBox.SelectedItem != null)
            {
                renkoParameters.PriceSource = (StockChartDX.RenkoParameters.PriceSourceEnum)panelControls.ComboBox.SelectedItem;
            }
            if (boxSizeModeComboBox.SelectedItem != null)
            {
                ControllerSelectionForm.SetRenkoBoxSize(renkoParameters, (StockChartDX.RenkoParameters.BoxSizeMode)boxSizeModeComboBox.SelectedItem, 89, 't');
            }
            // Every value is written regardless of the box size mode, including values from
            // disabled inputs, so the unused sizes keep the values last shown.
            renkoParameters.BoxSize = panelControls.DoubleInput.Value;
            TradeState.SetPercentBoxSize(renkoParameters, percentBoxSizeInput.Value, 543, 'Ⱥ');
            renkoParameters.AtrPeriods = atrPeriodsInput.Value;
            TpoSettingsForm.SetRenkoLastPriceLine(renkoParameters, panelControls.EnableCheck.Checked, 76, 'J');
            renkoParameters.UpColor = D2DColor.FromGDIColor(upColorPicker.SelectedColor);
            renkoParameters.DownColor = D2DColor.FromGDIColor(downColorPicker.SelectedColor);
            renkoParameters.BorderColor = D2DColor.FromGDIColor(panelControls.ColorButton.SelectedColor);
            renkoParameters.LastPriceLineColor = D2DColor.FromGDIColor(lastPriceLineColorPicker.SelectedColor);
            // The integer width becomes a float, so a width loaded as 2.5 and shown as 2 is saved
            // back as 2.
            renkoParameters.LastPriceLineWidth = (float)panelControls.IntegerInput.Value;
            renkoParameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(lastPriceLineStyleComboBox, 2);

            return renkoParameters;
        }
        /// <summary>Обработчик события изменения состояния элемента управления для настройки отображения линии последней цены</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLastPriceLineCheckedChanged(object sender, EventArgs e)
        {
            // Only the labels and controls of the color, width and style rows follow the check;
            // the row holding the check box itself stays enabled.
            HollowColorLabel.Enabled = panelControls.EnableCheck.Checked;
            lastPriceLineWidthLabel.Enabled = panelControls.EnableCheck.Checked;
            lastPriceLineStyleLabel.Enabled = panelControls.EnableCheck.Checked;
            lastPriceLineColorPicker.Enabled = panelControls.EnableCheck.Checked;
            panelControls.IntegerInput.Enabled = panelControls.EnableCheck.Checked;
            lastPriceLineStyleComboBox.Enabled = panelControls.EnableCheck.Checked;
        }
        /// <summary>Обработчик события отрисовки обьекта</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLineStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            // Solid is the fallback when the item is not a ComboItem.
            D2DDashStyle dashStyle = D2DDashStyle.Solid;
            System.Drawing.Brush backBrush = null, foreBrush = null, selectedBackBrush = null, selectedForeBrush = null;

            try
            {
                ComboBoxEx comboBox = sender as ComboBoxEx;
                // A negative index, which the combo box can pass when there is no item to draw,
                // leads to nothing being drawn.
                if (comboBox != null && e.Index >= 0)
                {
                    beeUI.ComboItem item = comboBox.Items[e.Index] as beeUI.ComboItem;
                    if (item != null)
                    {
                        dashStyle = (D2DDashStyle)item.Value;
                    }

                    // The style manager parameters are read into a local that is passed by ref.
                    // They are read again before the second call, so that call starts from the
                    // style manager's values rather than whatever the first call left in the
                    // local.
                    MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
                    System.Drawing.Color backColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 155, '¡');
                    System.Drawing.Color foreColor = TpoSettingsForm.AdjustInverseColor(backColor, 892, '̼');
                    metroParameters = StyleManager.MetroColorGeneratorParameters;
                    System.Drawing.Color selectedBackColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 713, '˲');
                    System.Drawing.Color selectedForeColor = TpoSettingsForm.AdjustInverseColor(selectedBackColor, 87, '\u0017');

                    // All four brushes are created for every item and disposed in the finally
                    // block. That block checks each brush for null because an exception can occur
                    // before some of them are created.
                    backBrush = new System.Drawing.SolidBrush(backColor);
                    foreBrush = new System.Drawing.SolidBrush(foreColor);
                    selectedBackBrush = new System.Drawing.SolidBrush(selectedBackColor);
                    selectedForeBrush = new System.Drawing.SolidBrush(selectedForeColor);

                    // Selected items use the selected pair of colors for both the background and
                    // the line.
                    bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                    e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);

                    System.Drawing.Brush lineBrush = selected ? selectedForeBrush : foreBrush;
                    // The preview starts 5 px in from each side, is 2 px high and is centred
                    // vertically. For Bounds with Left 0, Top 0, Width 100 and Height 16, this
                    // gives x 5, y 7 and 90 px to fill.
                    int x = e.Bounds.Left + 5;
                    int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                    int remaining = e.Bounds.Width - 10;
                    bool drawDash = true;

                    switch (dashStyle)
                    {
                        case D2DDashStyle.Solid:
                            // A single 2 px bar across the whole remaining width.
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, remaining, 2));
                            break;
                        case D2DDashStyle.Dash:
                            // Alternates an 8 px dash and a 4 px gap until fewer than 4 px remain.
                            // With 20 px remaining, dashes are drawn at offsets 0 and 12, and the
                            // loop stops at 0.
                            do
                            {
                                if (drawDash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    remaining -= 8;
                                }
                                else
                                {
                                    x += 4;
                                    remaining -= 4;
                                }
                                drawDash = !drawDash;
                            }
                            while (remaining >= 4);
                            break;
                        case D2DDashStyle.Dot:
                            // Each 6 px cell draws a 2x2 dot 4 px into the cell; 20 px gives three
                            // dots and leaves 2 px unused.
                            while (remaining >= 6)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 6;
                                remaining -= 6;
                            }
                            break;
                        case D2DDashStyle.DashDot:
                            // Alternates an 8 px dash with a 10 px cell holding one dot 4 px in,
                            // which leaves a 4 px gap on either side of the dot. The loop stops
                            // once fewer than 8 px remain.
                            do
                            {
                                if (drawDash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    remaining -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                    x += 10;
                                    remaining -= 10;
                                }
                                drawDash = !drawDash;
                            }
                            while (remaining >= 8);
                            break;
                        case D2DDashStyle.DashDotDot:
                            // Alternates an 8 px dash with a 16 px cell holding dots 4 and 10 px
                            // in. The length is checked before each step, so a width under 8 px
                            // draws nothing.
                            while (remaining >= 8)
                            {
                                if (drawDash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    remaining -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 10, y, 2, 2));
                                    x += 16;
                                    remaining -= 16;
                                }
                                drawDash = !drawDash;
                            }
                            break;
                    }
                }
            }
            catch { }
            finally
            {
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }
                if (foreBrush != null)
                {
                    foreBrush.Dispose();
                }
                if (selectedBackBrush != null)
                {
                    selectedBackBrush.Dispose();
                }
                if (selectedForeBrush != null)
                {
                    selectedForeBrush.Dispose();
                }
            }
        }
        #endregion
    }
}

/*
 * Builds the one-line status text shown as the mouse moves over the TPO chart, and handles the
 * template and image commands for the chart's options. RefreshInfoLabel reads the point and price
 * level under the mouse and rounds the profile's levels to the symbol's tick. It then adds
 * coloured segments one after another through AppendIfFits, which keeps a running width and
 * rejects a segment that would overflow the label. The template methods all work on the single
 * GroupInfo.Options instance: loading or resetting copies values into it, and ApplyTemplate then
 * applies them and raises ValueChanged.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using DataFeed;
using System.Drawing;
using System.Drawing.Printing;
using App.Formatting;

namespace velroLio
{
    public partial class TPOChart : UserControl
    {
        #region Navigation Panel
        /// <summary>
        /// Rebuilds the status label text from the current mouse location. Segments are added in a
        /// fixed order: letter and time, price, volume, POC, POC volume, value area, value-area
        /// volume, initial balance, open range. The first segment that does not fit ends the
        /// method, so every later segment is dropped as well.
        /// </summary>
        private void RefreshInfoLabel()
        {
            // Both of these early returns happen before the label is touched, so the label keeps
            // whatever text it showed last.
            if (this.mouseLocation == null)
                return;

            ChartSelection selection = this.selection;
            if (selection == null || selection.SymbolSelection == null)
                return;

            // These values stay 0 when there is no profile group, but they are only written out
            // inside the pg != null block, so a 0 is never shown as a level.
            double
                POC = 0,
                VAL = 0,
                VAH = 0,
                POCVol = 0,
                VALVol = 0,
                VAHVol = 0,
                IBL = 0,
                IBH = 0,
                ORL = 0,
                ORH = 0;

            object pointInfo = this.mouseLocation.PointInfo;
            // pg is null whenever the point info is not a TPOPointInfo, and that skips every
            // profile row further down.
            TPOProfitGroupInfo pg = pointInfo is TPOPointInfo ? ((TPOPointInfo)pointInfo).ProfileGroup : null;
            // The price level group comes from the mouse location itself, not from the point info,
            // so the volume row can appear even without a TPO point.
            TPOPriceLevelGroupInfo plg = this.mouseLocation.PriceLevelGroup;
            
            double Volume = default(double);

            if (plg != null)
                Volume = plg.Volume;

            if (pg != null)
            {
                POC = pg.POC;
                POCVol = pg.POCVo;
                VAL = pg.VAL;
                VAH = pg.VAH;
                VALVol = pg.VALVo;
                VAHVol = pg.VAHVo;

                if (selection != null && selection.SymbolSelection != null)
                {
                    SymbolSelection symbolSelection = selection.SymbolSelection;
                    // All six profile values are rounded through the same symbol selection so that
                    // they show at the symbol's tick precision.
                    POC = Quadrant.RoundToTick(symbolSelection, POC);
                    POCVol = Quadrant.RoundToTick(symbolSelection, POCVol);
                    VAL = Quadrant.RoundToTick(symbolSelection, VAL);
                    VAH = Quadrant.RoundToTick(symbolSelection, VAH);
                    VALVol = Quadrant.RoundToTick(symbolSelection, VALVol);
                    VAHVol = Quadrant.RoundToTick(symbolSelection, VAHVol);
                }

                // Initial balance and open range are optional parts of a profile group, and each
                // one is read only when it is present.
                if (pg.InitialBalance != null)
                {
                    IBL = pg.InitialBalance.Low;
                    IBH = pg.InitialBalance.High;
                    if (selection != null && selection.SymbolSelection != null)
                    {
                        IBL = Quadrant.RoundToTick(selection.SymbolSelection, IBL);
                        IBH = Quadrant.RoundToTick(selection.SymbolSelection, IBH);
                    }
                }
                if (pg.OpenRange != null)
                {
                    ORL = pg.OpenRange.Low;
                    ORH = pg.OpenRange.High;
                    if (selection != null && selection.SymbolSelection != null)
                    {
                        ORL = Quadrant.RoundToTick(selection.SymbolSelection, ORL);
                        ORH = Quadrant.RoundToTick(selection.SymbolSelection, ORH);
                    }
                }
            }

            StringBuilder contentBuilder = new StringBuilder();
            try
            {
                // The usable width is the label's client width minus its left and right padding.
                // For example, 400 − 4 − 4 gives 392 pixels to fill.
                int navigationPanelMaxWidth = this.GroupInfo.StatusLabel.ClientRectangle.Width - this.GroupInfo.StatusLabel.PaddingLeft - this.GroupInfo.StatusLabel.PaddingRight;
                // Despite its name, y holds the running horizontal width used so far. AppendIfFits
                // advances it, and it is also compared directly against the panel width.
                int y = 0;
                StringBuilder contentText = new StringBuilder();
                if (pointInfo is TPOPointInfo)
                {
                    TPOPointInfo point = (TPOPointInfo)pointInfo;
                    contentText.Clear()
                        .AppendColor(this.GroupInfo.Options.ForegroundColor)
                        .AppendFormat(KeyResolver.DecodeString(75000498, 'L', 0), point.Letter, point.Time.ToString(ChartOptionsForm.DecodeString('\u0084', 0, 1082195447, 11)))
                        .AppendLineBreak()
                        .AppendPrice(24);
                    // Returning from inside the try still runs the finally block, so any segments
                    // accepted before this point are still shown.
                    if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                        return;

                    if (plg != null)
                    {
                        // The price segment is not measured. It is written straight into
                        // contentBuilder when a fixed 84 more still fits under the limit, and y
                        // then moves forward by that same 84.
                        if (y + 84 < navigationPanelMaxWidth)
                        {
                            double price = plg.Price;
                            if (selection != null && selection.SymbolSelection != null)
                                price = Quadrant.RoundToTick(selection.SymbolSelection, price);

                            // The price is formatted with the invariant culture, so the decimal
                            // separator does not depend on the user's locale.
                            contentBuilder
                                .AppendColoredValue(60, this.GroupInfo.Options.ForegroundColor)
                                .Append(price.ToString(CultureInfo.InvariantCulture))
                                .AppendTrailer()
                                .AppendPrice(24);
                            y += 84;
                        }
                    }
                    else
                    {
                        // With no price level group, a shorter line is written that holds only the
                        // letter, using a different format string.
                        contentText.Clear()
                            .AppendColor(this.GroupInfo.Options.ForegroundColor)
                            .AppendFormat(ChartOptionsForm.DecodeString('G', 1, 1082195449, 5), point.Letter)
                            .AppendLineBreak()
                            .AppendPrice(24);
                        if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                            return;
                    }
                }

                // The volume row comes from the price level group and is shown even when the point
                // info is not a TPO point.
                if (plg != null)
                {
                    contentText.Clear()
                        .AppendColor(this.GroupInfo.Options.VolumeColor)
                        .AppendFormat(TpoOptionsPanel2.LookupString(null, 1327381697, null, 4), Volume)
                        .AppendLineBreak()
                        .AppendPrice(24);
                    if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                        return;
                }

                if (pg != null)
                {
                    contentText.Clear()
                        .AppendColor(this.GroupInfo.Options.POCColor)
                        .AppendFormat(ChartOptionsForm.DecodeString('r', 5, 1082195431, 6), POC)
                        .AppendLineBreak()
                        .AppendPrice(24);
                    if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                        return;

                    contentText.Clear()
                        .AppendColor(this.GroupInfo.Options.POCVolumeLineColor)
                        .AppendFormat(KeyResolver.DecodeString(75000461, 'Ê', 5), POCVol)
                        .AppendLineBreak()
                        .AppendPrice(24);
                    if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                        return;

                    contentText.Clear()
                        .AppendColor(this.GroupInfo.Options.ValueAreaColor)
                        .AppendFormat(TpoOptionsPanel2.LookupString(null, 1327381717, null, 4), VAL, VAH)
                        .AppendLineBreak()
                        .AppendPrice(24);
                    if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                        return;

                    contentText.Clear()
                        .AppendColor(this.GroupInfo.Options.ValueAreaVolumeColor)
                        .AppendFormat(ChartOptionsForm.DecodeString('}', 8, 1082195413, 13), VALVol, VAHVol)
                        .AppendLineBreak()
                        .AppendPrice(24);
                    if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                        return;

                    // The initial balance and open range rows are only tried after all four POC
                    // and value-area rows have fit.
                    if (pg.InitialBalance != null)
                    {
                        contentText.Clear()
                            .AppendColor(this.GroupInfo.Options.InitialBalanceColor)
                            .AppendFormat(TpoOptionsPanel2.LookupString(null, 1327381540, null, 4), IBL, IBH)
                            .AppendLineBreak()
                            .AppendPrice(24);
                        if (!this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y))
                            return;
                    }
                    if (pg.OpenRange != null)
                    {
                        contentText.Clear()
                            .AppendColor(this.GroupInfo.Options.OpenRangeColor)
                            .AppendFormat(KeyResolver.DecodeString(75000471, '&', 7), ORL, ORH)
                            .AppendLineBreak()
                            .AppendPrice(24);
                        // This is the last segment, so its result is ignored; nothing comes after
                        // it to skip.
                        this.AppendIfFits(contentText, ref contentBuilder, 24, navigationPanelMaxWidth, ref y);
                    }
                }
            }
            finally
            {
                // The finally block always writes the text that was built, even after an early
                // return or an exception. Word wrap is turned off so the label stays on one line
                // and matches the width checks above.
                this.GroupInfo.StatusLabel.WordWrap = false;
                this.GroupInfo.StatusLabel.Text = contentBuilder.ToString();
            }
        }

        /// <summary>
        /// Adds Text to contentBuilder only if the running width X, plus Text's measured width,
        /// plus the extra amount passed as y stays within MaxWidth. On success X becomes that new
        /// total. For example, X=100, width 150 and y=24 give 274: this fits when MaxWidth is 392,
        /// but with MaxWidth 250 it returns false and X stays at 100. A null argument also returns
        /// false.
        /// </summary>
        private bool AppendIfFits(StringBuilder Text, ref StringBuilder contentBuilder, int y, int MaxWidth, ref int X)
        {
            if (Text == null || contentBuilder == null)
                return false;

            // The width is measured on the plain-text form of the segment, so the colour markup is
            // not counted, and the label's own font is used.
            int width = TextRenderer.MeasureText(Text.ToPlainText(), this.GroupInfo.StatusLabel.Font).Width;
            int stringWidth = X + width + y;
            if (stringWidth > MaxWidth)
                return false;

            X = stringWidth;
            contentBuilder.Append(Text);
            return true;
        }
        #endregion

        #region Template Management
        /// <summary>
        /// Opens the options form without blocking the rest of the window, and registers
        /// RefreshTemplate so it runs when the form signals that it has finished.
        /// </summary>
        public void AdvancedSettings()
        {
            ChartOptionsForm frm = new ChartOptionsForm(this.chartControl, this.GroupInfo.Options);
            frm.AddFinished(new EventHandler(this.RefreshTemplate));
            frm.Show();
        }

        #region Apply Template
        public void ApplyTemplate()
        {
            this.ApplyOptions();
            // The handler is copied to a local before the null check and the call.
            EventHandler handler = this.GroupInfo.ValueChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion
        #region Save Template
        public void SaveTemplate(string templateFolder)
        {
            if (this.GroupInfo.Options == null)
                return;
            // Returns without saving when the dialog yields a null or empty path, which covers a
            // cancelled dialog.
            string file = ShowSaveDialog(ChartOptionsForm.DecodeString('½', 4, 1082195407, 0), templateFolder, ChartOptionsForm.DecodeString('´', 7, 1082195350, 4), '\0', '\0');
            if (string.IsNullOrEmpty(file))
                return;
            
            this.GroupInfo.Options.SaveToFile(file, true);
        }
        #endregion
        #region Load Template
        public void LoadTemplate(string templateFolder)
        {
            string file = TpoOptionsPanel2.ShowOpenDialog(ChartOptionsForm.DecodeString('8', 0, 1082195403, 4), templateFolder, ChartOptionsForm.DecodeString(',', 7, 1082195350, 11));
            if (string.IsNullOrEmpty(file))
                return;
            
            // The as cast gives null when the file loads as some other type, and the method then
            // ends without changing the current options. The loaded object is disposed once its
            // values have been copied.
            using (TPOOptions loadedOpt = TPOOptions.LoadFromFile(file) as TPOOptions)
            {
                if (loadedOpt == null)
                    return;
                // Values are copied into the existing Options object, not put in its place, so
                // every holder of GroupInfo.Options sees the loaded settings.
                loadedOpt.CloneTo(this.GroupInfo.Options);
            }

            // ApplyTemplate is only reached after a successful copy.
            this.ApplyTemplate();
            
        }
        #endregion

        #region Set As Default Template
        public void SetAsDefaultTemplate()
        {
            // Nothing happens when no options exist; otherwise the current options are stored as
            // the default.
            if (this.GroupInfo.Options == null) return;
            this.GroupInfo.Options.SetAsDefault();
        }
        #endregion

        #region Use Default Template
        public void UseDefaultTemplate()
        {
            if (this.GroupInfo.Options == null)
                return;

            // A new TPOOptions is created, its values are copied into the current options, and
            // then it is disposed. The chart is updated afterwards through ApplyTemplate.
            using (TPOOptions defaultOpt = new TPOOptions(false))
            {
                defaultOpt.CloneTo(this.GroupInfo.Options);
            }

            this.ApplyTemplate();
        }
        #endregion
        #endregion

        #region Save As Image
        public void SaveAsImage(string imagesFolder)
        {
            string file = ShowSaveDialog(TpoOptionsPanel2.LookupString(null, 1327381551, imagesFolder, 1), imagesFolder, ChartOptionsForm.DecodeString('q', 1, 1082195344, 13), '\0', '\0');
            if (string.IsNullOrEmpty(file))
                return;

            // The chart is always exported as PNG through the chart control's image exporter,
            // whatever extension the chosen file name has.
            NPngImageFormat imageFormat = new NPngImageFormat();
            this.chartControl.ImageExporter.SaveToFile(file, imageFormat);
        }

        #endregion
    }
}

/*
 * Provides a settings panel for bar-style price charts that edits up and down bar colors plus an
 * optional last-price line with its color, width and dash style. A caller assigns an
 * OHLCParameters object through StyleParameters, and ApplyStyleParameters copies its values into
 * the controls. Reading StyleParameters writes the control values back into that same object and
 * returns it. The enabled checkbox greys out the line settings when switched off, and the
 * dash-style combo paints its own previews of each pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using StockChartDX;
using unvell.D2DLib;

namespace ChartDialogs
{
    internal sealed class PriceStyleSettingsForm : PriceStylePanel
    {
        /// <summary>
        /// The object last assigned through StyleParameters. It stays null until then, so reading
        /// StyleParameters before any assignment returns null.
        /// </summary>
        private OHLCParameters parameters;
        private IContainer components;
        private ComboBoxEx lineStyleComboBox;
        private Label downColorLabel;
        private ColorPickerButton downColorButton;
        /// <summary>
        /// Holds the last-price-line controls and the panel and table around them;
        /// InitializeComponent fills in its members.
        /// </summary>
        private ColoredAreasForm.ChildControls controls;

        public PriceStyleSettingsForm(SymbolSelection selection) : base(selection)
        {
            // Must exist before InitializeComponent runs, because that method assigns new controls
            // into its fields.
            controls = new ColoredAreasForm.ChildControls();
            InitializeComponent();
            // Sets the base panel's PriceStyle to HLBar.
            PriceStyle = PriceStyleEnum.HLBar;

            lineStyleComboBox.Items.Clear();
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
                ChartGroupForm.AddComboItems(lineStyleComboBox, item.Key, (int)item.Value, 588, 574);
            // Starts on index 2 until ApplyStyleParameters selects the stored style.
            lineStyleComboBox.SelectedIndex = 2;

            controls.enabledCheckBox.CheckedChanged += EnabledCheckBox_CheckedChanged;
            // Runs after InitializeComponent, so it replaces the OwnerDrawFixed mode set there;
            // the DrawItem handler below then paints every entry.
            lineStyleComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            lineStyleComboBox.DrawItem += LineStyleComboBox_DrawItem;
        }

        /// <summary>
        /// Reading collects the current control values; assigning loads an OHLCParameters into the
        /// controls.
        /// </summary>
        public override PriceStyleParameters StyleParameters
        {
            get
            {
                return ReadParameters();
            }
            set
            {
                OHLCParameters ohlc = value as OHLCParameters;
                // A value of any other parameter type is ignored, and the previous object and
                // control values are kept.
                if (ohlc == null)
                    return;

                // Keeps the reference so a later read writes the edits back into this same object.
                parameters = ohlc;
                ApplyStyleParameters(ohlc);
            }
        }

        /// <summary>
        /// The base OverlayBorderColorButton holds the up color and the base OverlayWidthInput
        /// holds the line width.
        /// </summary>
        public override void ApplyStyleParameters(PriceStyleParameters styleParameters)
        {
            OHLCParameters ohlc = styleParameters as OHLCParameters;
            if (ohlc == null)
                return;

            OverlayBorderColorButton.SelectedColor = ohlc.UpColor.ToGDIColor();
            downColorButton.SelectedColor = ohlc.DownColor.ToGDIColor();
            controls.enabledCheckBox.Checked = ohlc.DrawLastPriceLine;
            controls.colorButton.SelectedColor = ohlc.LastPriceLineColor.ToGDIColor();
            // Rounds the float width and clamps it to at least 1, matching the input's MinValue.
            // Math.Round rounds halves to even, so 2.5 gives 2 and 0.4 gives 0, which then becomes
            // 1.
            OverlayWidthInput.Value = Math.Max((int)Math.Round((double)ohlc.LastPriceLineWidth), 1);
            ComboItem.SetComboItem(lineStyleComboBox, (int)ohlc.LastPriceLineStyle);

            // Runs the handler directly so the enabled state of the line controls matches the
            // loaded flag, whether or not assigning Checked raised the event.
            EnabledCheckBox_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Overwrites the fields of the stored object in place rather than building a new one, and
        /// returns null if nothing was assigned yet.
        /// </summary>
        private OHLCParameters ReadParameters()
        {
            if (parameters == null)
                return null;

            parameters.UpColor = D2DColor.FromGDIColor(OverlayBorderColorButton.SelectedColor);
            parameters.DownColor = D2DColor.FromGDIColor(downColorButton.SelectedColor);
            parameters.DrawLastPriceLine = controls.enabledCheckBox.Checked;
            parameters.LastPriceLineColor = D2DColor.FromGDIColor(controls.colorButton.SelectedColor);
            parameters.LastPriceLineWidth = (float)OverlayWidthInput.Value;
            parameters.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(lineStyleComboBox, 2);
            return parameters;
        }

        /// <summary>
        /// Enables the four line-setting controls and their labels only while the checkbox is
        /// checked; the up and down color rows are never affected.
        /// </summary>
        private void EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            controls.subtitleLabel.Enabled = controls.enabledCheckBox.Checked;
            controls.nameLabel.Enabled = controls.enabledCheckBox.Checked;
            controls.valueLabel.Enabled = controls.enabledCheckBox.Checked;
            controls.colorButton.Enabled = controls.enabledCheckBox.Checked;
            OverlayWidthInput.Enabled = controls.enabledCheckBox.Checked;
            lineStyleComboBox.Enabled = controls.enabledCheckBox.Checked;
        }

        /// <summary>
        /// Paints each combo entry as a preview of its dash style. Any exception while drawing is
        /// caught and discarded, so a failure leaves that entry partly drawn.
        /// </summary>
        private void LineStyleComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                ComboBoxEx combo = sender as ComboBoxEx;
                if (combo == null || e.Index < 0)
                    return;

                ComboItem item = combo.Items[e.Index] as ComboItem;
                if (item == null)
                    return;

                // Entries were added with the enum value stored as an int, so it casts straight
                // back.
                D2DDashStyle style = (D2DDashStyle)item.Value;

                MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
                Color canvasColor = colors.CanvasColor;
                Color canvasInverse = ObjectPropertiesForm.InverseColor(canvasColor, '\u016d', 313);
                colors = StyleManager.MetroColorGeneratorParameters;
                Color baseColor = colors.BaseColor;
                Color baseInverse = ObjectPropertiesForm.InverseColor(baseColor, '\u02c5', 657);

                using (SolidBrush canvasBrush = new SolidBrush(canvasColor))
                using (SolidBrush canvasInverseBrush = new SolidBrush(canvasInverse))
                using (SolidBrush baseBrush = new SolidBrush(baseColor))
                using (SolidBrush baseInverseBrush = new SolidBrush(baseInverse))
                {
                    // Selected entries use the base color as background and its inverse for the
                    // line; other entries use the canvas pair.
                    bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                    e.Graphics.FillRectangle(selected ? baseBrush : canvasBrush, e.Bounds);

                    Brush lineBrush = selected ? baseInverseBrush : canvasInverseBrush;

                    int x = e.Bounds.Left + 5;
                    int width = e.Bounds.Width - 10;
                    // Centers a 2-pixel-high line vertically; with Top 0 and Height 20, y is 9.
                    int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                    bool dash = true;

                    switch (style)
                    {
                        case D2DDashStyle.Dash:
                            // Alternates an 8-pixel dash with a 4-pixel gap. With a 60-pixel-wide
                            // item the usable width is 50, which gives four dashes and two pixels
                            // left over.
                            while (width >= 4)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    x += 4;
                                    width -= 4;
                                }
                                dash = !dash;
                            }
                            break;

                        case D2DDashStyle.Dot:
                            // Each 6-pixel step draws a 2-pixel dot 4 pixels in, so a width of 50
                            // fits eight dots.
                            while (width >= 6)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 6;
                                width -= 6;
                            }
                            break;

                        // Alternates an 8-pixel dash with a 10-pixel step that holds one dot.
                        case D2DDashStyle.DashDot:
                            while (width >= 8)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                    x += 10;
                                    width -= 10;
                                }
                                dash = !dash;
                            }
                            break;

                        case D2DDashStyle.DashDotDot:
                            // Unlike the other patterns, the do-while always draws at least the
                            // first dash, even when the width is under 8.
                            do
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                    // The second dot sits 6 pixels after the first inside a
                                    // 16-pixel step.
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                    x += 16;
                                    width -= 16;
                                }
                                dash = !dash;
                            }
                            while (width >= 8);
                            break;

                        default:
                            // Solid and any unlisted style draw one unbroken bar across the full
                            // inner width.
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Frees the designer component container before the base control cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the table layout. Rows 0 and 1 hold the up and down color pickers, and rows 3 to
        /// 6 hold the checkbox, color, width and dash-style controls for the last-price line.
        /// Labels sit in column 1 and editors in column 3.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceStyleSettingsForm));
            controls.panel = new PanelEx();
            controls.table = new beeTableLayoutPanel();
            controls.titleLabel = new Label();
            controls.subtitleLabel = new Label();
            controls.nameLabel = new Label();
            controls.valueLabel = new Label();
            controls.enabledCheckBox = new CheckBoxX();
            controls.colorButton = new ColorPickerButton();
            OverlayWidthInput = new IntegerInput();
            lineStyleComboBox = new ComboBoxEx();
            controls.descriptionLabel = new Label();
            downColorLabel = new Label();
            OverlayBorderColorButton = new ColorPickerButton();
            downColorButton = new ColorPickerButton();
            controls.panel.SuspendLayout();
            controls.table.SuspendLayout();
            ((ISupportInitialize)OverlayWidthInput).BeginInit();
            SuspendLayout();
            // 
            // panel
            // 
            controls.panel.CanvasColor = Color.Empty;
            controls.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.panel.Controls.Add(controls.table);
            controls.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.panel, "panel");
            controls.panel.Name = "panel";
            controls.panel.Style.Alignment = StringAlignment.Center;
            controls.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            controls.panel.Style.Border = eBorderType.SingleLine;
            controls.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.panel.Style.GradientAngle = 90;
            // 
            // table
            // 
            resources.ApplyResources(controls.table, "table");
            controls.table.Controls.Add(controls.titleLabel, 1, 3);
            controls.table.Controls.Add(controls.subtitleLabel, 1, 4);
            controls.table.Controls.Add(controls.nameLabel, 1, 5);
            controls.table.Controls.Add(controls.valueLabel, 1, 6);
            controls.table.Controls.Add(controls.enabledCheckBox, 3, 3);
            controls.table.Controls.Add(controls.colorButton, 3, 4);
            controls.table.Controls.Add(OverlayWidthInput, 3, 5);
            controls.table.Controls.Add(lineStyleComboBox, 3, 6);
            controls.table.Controls.Add(controls.descriptionLabel, 1, 0);
            controls.table.Controls.Add(downColorLabel, 1, 1);
            controls.table.Controls.Add(OverlayBorderColorButton, 3, 0);
            controls.table.Controls.Add(downColorButton, 3, 1);
            controls.table.Name = "table";
            // 
            // titleLabel
            // 
            resources.ApplyResources(controls.titleLabel, "titleLabel");
            controls.table.SetColumnSpan(controls.titleLabel, 2);
            controls.titleLabel.Name = "titleLabel";
            // 
            // subtitleLabel
            // 
            resources.ApplyResources(controls.subtitleLabel, "subtitleLabel");
            controls.table.SetColumnSpan(controls.subtitleLabel, 2);
            controls.subtitleLabel.Name = "subtitleLabel";
            // 
            // nameLabel
            // 
            resources.ApplyResources(controls.nameLabel, "nameLabel");
            controls.table.SetColumnSpan(controls.nameLabel, 2);
            controls.nameLabel.Name = "nameLabel";
            // 
            // valueLabel
            // 
            resources.ApplyResources(controls.valueLabel, "valueLabel");
            controls.table.SetColumnSpan(controls.valueLabel, 2);
            controls.valueLabel.Name = "valueLabel";
            // 
            // enabledCheckBox
            // 
            controls.enabledCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(controls.enabledCheckBox, "enabledCheckBox");
            controls.enabledCheckBox.Name = "enabledCheckBox";
            controls.enabledCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorButton
            // 
            controls.colorButton.AccessibleRole = AccessibleRole.PushButton;
            controls.colorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.colorButton, "colorButton");
            controls.colorButton.Image = (Image)resources.GetObject("colorButton.Image");
            controls.colorButton.Name = "colorButton";
            controls.colorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.colorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // widthInput
            // 
            OverlayWidthInput.AllowEmptyState = false;
            OverlayWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            OverlayWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
            OverlayWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            controls.table.SetColumnSpan(OverlayWidthInput, 2);
            resources.ApplyResources(OverlayWidthInput, "widthInput");
            OverlayWidthInput.MinValue = 1;
            OverlayWidthInput.Name = "widthInput";
            OverlayWidthInput.ShowUpDown = true;
            OverlayWidthInput.Value = 1;
            // 
            // lineStyleComboBox
            // 
            controls.table.SetColumnSpan(lineStyleComboBox, 2);
            lineStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(lineStyleComboBox, "lineStyleComboBox");
            lineStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            lineStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            lineStyleComboBox.FormattingEnabled = true;
            lineStyleComboBox.Name = "lineStyleComboBox";
            lineStyleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(controls.descriptionLabel, "descriptionLabel");
            controls.table.SetColumnSpan(controls.descriptionLabel, 2);
            controls.descriptionLabel.Name = "descriptionLabel";
            // 
            // downColorLabel
            // 
            resources.ApplyResources(downColorLabel, "downColorLabel");
            controls.table.SetColumnSpan(downColorLabel, 2);
            downColorLabel.Name = "downColorLabel";
            // 
            // upColorButton
            // 
            OverlayBorderColorButton.AccessibleRole = AccessibleRole.PushButton;
            OverlayBorderColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(OverlayBorderColorButton, "upColorButton");
            OverlayBorderColorButton.Image = (Image)resources.GetObject("upColorButton.Image");
            OverlayBorderColorButton.Name = "upColorButton";
            OverlayBorderColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            OverlayBorderColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // downColorButton
            // 
            downColorButton.AccessibleRole = AccessibleRole.PushButton;
            downColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(downColorButton, "downColorButton");
            downColorButton.Image = (Image)resources.GetObject("downColorButton.Image");
            downColorButton.Name = "downColorButton";
            downColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            downColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // PriceStyleSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controls.panel);
            Name = "PriceStyleSettingsForm";
            controls.panel.ResumeLayout(false);
            controls.table.ResumeLayout(false);
            controls.table.PerformLayout();
            ((ISupportInitialize)OverlayWidthInput).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Provides a small editor for a piece of text and its font, with a font-family list, a size combo,
 * bold and italic toggles, a text box, and submit and cancel buttons. The constructor builds the
 * controls, creates the handle, and copies the caller's font onto the text box. Only then does it
 * fill the lists and wire the handlers in FillFonts, so the initial selections made while filling
 * do not fire those handlers. Each font handler builds a new Font from the text box's current one,
 * assigns it and then disposes the old one. Submitting copies the final font and text into the
 * result properties before raising the submit event. Mouse drags on the text box raise move or
 * size requests through the Fire methods instead of changing this control's bounds directly.
 */
#pragma warning disable CS1591, CS0169, CS0649, CS0108
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

using DevComponents.DotNetBar.Controls;
using beeUI;
using System.Globalization;
using System.Linq;

using StockChartDX;
using DevComponents.DotNetBar;

namespace miraFen.Controls
{
    public partial class CtlTextEditor : ITextEditorControl
    {
        /// <summary>
        /// Fallback family and size, used for the initial property values and whenever the text box
        /// has no font to copy from.
        /// </summary>
        private const string osScriptFontName = "Tahoma";
        private const float decScriptFontSize = 9f;

        /// <summary>
        /// Sizes offered in the size combo, filled once by the static constructor. FillFontSizes
        /// falls back to index 3 of this table, which is 9.
        /// </summary>
        private static readonly float[] fonFontSizes;

        /// <summary>
        /// Public, writable factory that returns a new editor for a text and font; the static
        /// constructor sets it to create this class, and other code may assign a different one.
        /// </summary>
        public static Func<string, Font, ITextEditorControl> CreateTextEditorFunction;

        /// <summary>
        /// Drag state shared by the mouse handlers. isResizing is fixed at mouse-down by where the
        /// press landed, and the start coordinates are screen points, with -1 meaning no drag is in
        /// progress.
        /// </summary>
        private bool isMouseDown;
        private bool isResizing;
        private int mouseStartX = -1;
        private int mouseStartY = -1;
        /// <summary>
        /// Distance moved since the previous MouseMove; it is kept as a field but only read within
        /// OnControlMouseMove.
        /// </summary>
        private int moveDeltaX;
        private int moveDeltaY;

        private string fontName;
        private float fontSize;
        private System.Drawing.FontStyle fontStyle;
        private string resultText;
        private DialogResult result;

        private IContainer components = null;
        private PanelEx ohtPanel;
        private beeTableLayoutPanel tblMainControls;
        private ComboBoxEx ohtCboFontNames;
        private ComboBoxEx ohtCboFontSizes;
        private ButtonX ohtBtnBold;
        private ButtonX ohtBtnItalic;
        /// <summary>
        /// Text box that holds the edited text; its Font is the live font state that every toolbar
        /// handler reads and replaces.
        /// </summary>
        private TextBoxX ohtFontDirty;
        private beeTableLayoutPanel tblButtonControls;
        private ButtonX ohtBtnSubmit;
        private ButtonX ohtBtnCancel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string FontName
        {
            get { return fontName; }
            protected set { fontName = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override float FontSize
        {
            get { return fontSize; }
            protected set { fontSize = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override System.Drawing.FontStyle FontStyle
        {
            get { return fontStyle; }
            protected set { fontStyle = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string ResultText
        {
            get { return resultText; }
            protected set { resultText = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override DialogResult Result
        {
            get { return result; }
            protected set { result = value; }
        }

        static CtlTextEditor()
        {
            fonFontSizes = new float[] { 6f, 7f, 8f, 9f, 10f, 10.5f, 11f, 12f, 13f, 14f, 15f, 16f, 18f, 20f, 22f, 24f, 26f, 28f, 32f, 36f, 40f, 44f, 48f, 54f, 60f, 66f, 72f, 80f, 88f, 96f };
            CreateTextEditorFunction = (texText, fonFont) => new CtlTextEditor(texText, fonFont);
        }

        /// <summary>
        /// Parameterless form for the designer; it only builds the controls and does not fill the
        /// font lists or wire any handlers.
        /// </summary>
        public CtlTextEditor() : base()
        {
            FontName = osScriptFontName;
            FontSize = decScriptFontSize;
            ResultText = string.Empty;
            InitializeComponent_Compatible();
        }

        public CtlTextEditor(string text, Font font) : base(text, font)
        {
            FontName = osScriptFontName;
            FontSize = decScriptFontSize;
            ResultText = string.Empty;

            InitializeComponent_Compatible();

            // The handle is forced into existence before the font and text are applied, so the
            // text box settings take effect on a created window.
            this.SuspendLayout();
            if (!this.IsHandleCreated)
                this.CreateHandle();

            _ = this.Handle;

            // A null font leaves the text box with the font it got from the resources and layout.
            if (font is Font)
            {
                var osFont = ohtFontDirty.Font;
                // The caller's font is copied, so the handlers only ever dispose the copy. The font
                // the text box held before is disposed only when it was not inherited from the parent.
                ohtFontDirty.Font = new Font(font, font.Style);
                if (osFont != null && !ReferenceEquals(osFont, ohtFontDirty.Parent?.Font))
                    osFont.Dispose();
            }
            ohtFontDirty.Text = text;

            // Runs after the font and text are set, because FillFontNames and FillFontSizes
            // preselect entries by comparing against ohtFontDirty.Font.
            FillFonts();

            // Gives keyboard focus to the text box, so Escape and F2 work as soon as the control
            // is shown.
            this.ActiveControl = ohtFontDirty;
        }

        /// <summary>
        /// Fills both lists first and subscribes each handler afterwards, so the SelectedIndex
        /// assignments made while filling do not replace the font. Bold and italic states are read
        /// from the current font before their click handlers exist.
        /// </summary>
        void FillFonts()
        {
            FillFontNames();

            ohtCboFontNames.SelectedIndexChanged += (o, e) =>
            {
                // -1 occurs when the list is cleared or has no selection; there is nothing to
                // apply then.
                if (ohtCboFontNames.SelectedIndex == -1)
                    return;

                var osFontFamily = (ohtCboFontNames.SelectedItem as beeUI.ComboItem)?.Value as FontFamily;
                if (osFontFamily == null)
                    return;

                var osEditingFont = ohtFontDirty.Font;
                // Size and style are carried over from the current font so that changing the
                // family keeps them; with no font the size is 9 and the style is Regular.
                var flaEditingSize = osEditingFont == null ? 9f : osEditingFont.Size;
                var osEdtitingStyle = System.Drawing.FontStyle.Regular;

                if (osEditingFont != null)
                {
                    osEdtitingStyle = osEditingFont.Style;
                }

                // A family without the current style, such as one with no regular face, takes the
                // first style it has, so the constructor below does not throw.
                if (!osFontFamily.IsStyleAvailable(osEdtitingStyle))
                    osEdtitingStyle = new[] { System.Drawing.FontStyle.Regular, System.Drawing.FontStyle.Bold, System.Drawing.FontStyle.Italic, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic }.FirstOrDefault(osFontFamily.IsStyleAvailable);

                ohtFontDirty.Font = new Font(osFontFamily, flaEditingSize, osEdtitingStyle);

                // The old font is disposed only after the new one is assigned, so the text box
                // never holds a disposed font.
                if (osEditingFont != null)
                    osEditingFont.Dispose();
            };

            FillFontSizes();

            ohtCboFontSizes.SelectedIndexChanged += (o, e) =>
            {
                if (ohtCboFontSizes.SelectedIndex == -1)
                    return;

                // The items are the boxed float values added by FillFontSizes, so the unboxing
                // cast matches their type.
                var flaFontSize = (float)ohtCboFontSizes.Items[ohtCboFontSizes.SelectedIndex];
                // Values outside 1 to 10000 are ignored and the current font stays.
                if (flaFontSize < 1f || flaFontSize > 10000f)
                    return;
                var osEditingFont = ohtFontDirty.Font;
                var osFontFamily = osEditingFont?.FontFamily.Name ?? osScriptFontName;
                var osFontStyle = osEditingFont != null ? osEditingFont.Style : System.Drawing.FontStyle.Regular;
                ohtFontDirty.Font = new Font(osFontFamily, flaFontSize, osFontStyle);

                if (osEditingFont != null)
                    osEditingFont.Dispose();
            };

            // Either the comma or the period key inserts the culture's own decimal separator. For
            // example, where the separator is a comma, typing 10.5 gives 10,5, which the
            // Validating parse below accepts.
            ohtCboFontSizes.KeyPress += (o, e) =>
            {
                if (e.KeyChar == ',' || e.KeyChar == '.')
                    e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            };

            // Handles sizes typed into the combo, which do not change SelectedIndex. Cancel is set
            // to true first, so unparseable text or a value outside 1 to 10000 keeps focus in the
            // combo; only a valid size clears it and applies the font.
            ohtCboFontSizes.Validating += (o, e) =>
            {
                e.Cancel = true;
                if (!float.TryParse(ohtCboFontSizes.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var flaFontSize))
                    return;
                if (flaFontSize < 1f || flaFontSize > 10000f)
                    return;
                e.Cancel = false;
                var osEditingFont = ohtFontDirty.Font;
                var osFontFamily = osEditingFont?.FontFamily.Name ?? osScriptFontName;
                var osFontStyle = osEditingFont?.Style ?? System.Drawing.FontStyle.Regular;
                ohtFontDirty.Font = new Font(osFontFamily, flaFontSize, osFontStyle);

                if (osEditingFont != null)
                    osEditingFont.Dispose();
            };

            // The toggles start out matching the initial font. Setting Checked here raises no
            // Click, so the font is not rebuilt.
            var osCurrentFont = ohtFontDirty.Font;
            if (osCurrentFont != null)
            {
                ohtBtnBold.Checked = osCurrentFont.Bold;
                ohtBtnItalic.Checked = osCurrentFont.Italic;
            }

            // The button toggles its own Checked state (AutoCheckOnClick). The handler then sets
            // or clears only the Bold bit to match, keeping Italic and any other style bits.
            ohtBtnBold.Click += (o, e) =>
            {
                var osEditingFont = ohtFontDirty.Font;
                var osFontFamily = osEditingFont != null ? osEditingFont.FontFamily.Name : osScriptFontName;
                var flaEditingSize = osEditingFont != null ? osEditingFont.Size : 9f;
                var osFontStyle = osEditingFont != null ? osEditingFont.Style : System.Drawing.FontStyle.Regular;

                if (ohtBtnBold.Checked)
                    osFontStyle |= System.Drawing.FontStyle.Bold;
                else
                    osFontStyle &= ~System.Drawing.FontStyle.Bold;

                ohtFontDirty.Font = new Font(osFontFamily, flaEditingSize, osFontStyle);

                if (osEditingFont != null)
                    osEditingFont.Dispose();
            };

            // Same pattern as the bold handler, but for the Italic bit; family and size carry over
            // from the current font.
            ohtBtnItalic.Click += (o, e) =>
            {
                var osEditingFont = ohtFontDirty.Font;
                var osFontFamily = osEditingFont != null ? osEditingFont.FontFamily.Name : osScriptFontName;
                var flaEditingSize = osEditingFont != null ? osEditingFont.Size : 9f;
                var osFontStyle = osEditingFont != null ? osEditingFont.Style : System.Drawing.FontStyle.Regular;

                if (ohtBtnItalic.Checked)
                    osFontStyle |= System.Drawing.FontStyle.Italic;
                else
                    osFontStyle &= ~System.Drawing.FontStyle.Italic;

                ohtFontDirty.Font = new Font(osFontFamily, flaEditingSize, osFontStyle);

                if (osEditingFont != null)
                    osEditingFont.Dispose();
            };

            FillOtherEvents();
        }

        /// <summary>
        /// Lists the installed families sorted by name, each item carrying its FontFamily as the
        /// value the selection handler reads. The item whose name matches the text box font is
        /// preselected, and the first item is used when none matches.
        /// </summary>
        void FillFontNames()
        {
            var selectedFont = -1;
            ohtCboFontNames.BeginUpdate();
            ohtCboFontNames.Items.Clear();

            // The collection is disposed at the end of the using block, while the FontFamily
            // objects stored in the items stay referenced by the combo.
            using (var osInstalledFonts = new InstalledFontCollection())
            {
                var fonts = osInstalledFonts.Families;
                if (fonts != null)
                {
                    var i = -1;
                    foreach (var fonFontFamily in fonts.OrderBy(x => x.Name))
                    {
                        if (fonFontFamily == null)
                            continue;

                        // i advances only for added items, so it equals the index of the item just
                        // added even when null entries are skipped.
                        i++;

                        ohtCboFontNames.Items.Add(new beeUI.ComboItem(fonFontFamily.Name, fonFontFamily));

                        if (string.Equals(fonFontFamily.Name, ohtFontDirty.Font.Name))
                            selectedFont = i;
                    }
                }
            }

            if (selectedFont < 0)
                selectedFont = 0;

            // Setting an index on an empty list would throw, so the selection is skipped when no
            // families were found.
            if (ohtCboFontNames.Items.Count > 0)
                ohtCboFontNames.SelectedIndex = selectedFont;

            ohtCboFontNames.EndUpdate();
        }

        /// <summary>
        /// Adds every size from the table and preselects the one equal to the text box font size.
        /// For example, 10.5 selects index 5; an unlisted size such as 9.75 falls back to index 3,
        /// which is 9.
        /// </summary>
        void FillFontSizes()
        {
            var selectedSize = -1;
            ohtCboFontSizes.BeginUpdate();
            ohtCboFontSizes.Items.Clear();
            foreach (var flaFontSize in fonFontSizes)
            {
                ohtCboFontSizes.Items.Add(flaFontSize);
                // Comparing against float.Epsilon amounts to an exact match, so only a size stored
                // exactly as in the table counts.
                if (Math.Abs(flaFontSize - ohtFontDirty.Font.Size) < float.Epsilon)
                    selectedSize = ohtCboFontSizes.Items.Count - 1;
            }

            if (selectedSize < 0)
                selectedSize = 3;

            ohtCboFontSizes.SelectedIndex = selectedSize;
            ohtCboFontSizes.EndUpdate();
        }

        /// <summary>
        /// Builds the control tree by hand. The main table holds the family and size combos and the
        /// bold and italic buttons in row 0, the text box across all four columns in row 1, and the
        /// submit and cancel buttons in row 2; positions and texts come from the resources.
        /// </summary>
        void InitializeComponent_Compatible()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlTextEditor));
            ohtPanel = new DevComponents.DotNetBar.PanelEx();
            tblMainControls = new beeTableLayoutPanel();
            ohtCboFontNames = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            ohtCboFontSizes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ohtBtnBold = new DevComponents.DotNetBar.ButtonX();
            this.ohtBtnItalic = new DevComponents.DotNetBar.ButtonX();
            this.ohtFontDirty = new DevComponents.DotNetBar.Controls.TextBoxX();
            tblButtonControls = new beeTableLayoutPanel();
            this.ohtBtnSubmit = new DevComponents.DotNetBar.ButtonX();
            this.ohtBtnCancel = new DevComponents.DotNetBar.ButtonX();

            // Layout stays suspended while children and resources are added, and is resumed at the
            // end without forcing an immediate layout pass.
            ohtPanel.SuspendLayout();
            tblMainControls.SuspendLayout();
            tblButtonControls.SuspendLayout();
            SuspendLayout();
            // 
            // panelEx1
            // 
            ohtPanel.CanvasColor = System.Drawing.Color.Empty;
            ohtPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ohtPanel.Controls.Add(tblMainControls);
            ohtPanel.DisabledBackColor = System.Drawing.Color.Empty;
            // Resource keys use the designer names such as panelEx1, not the field names, so the
            // Name values and keys must stay in step with the resource file.
            resources.ApplyResources(ohtPanel, "panelEx1");
            ohtPanel.Name = "panelEx1";
            ohtPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            ohtPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            ohtPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            ohtPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            ohtPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ohtPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ohtPanel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tblMainControls, "tableLayoutPanel1");
            tblMainControls.Controls.Add(ohtCboFontNames, 0, 0);
            tblMainControls.Controls.Add(ohtCboFontSizes, 1, 0);
            tblMainControls.Controls.Add(ohtBtnBold, 2, 0);
            tblMainControls.Controls.Add(ohtBtnItalic, 3, 0);
            tblMainControls.Controls.Add(ohtFontDirty, 0, 1);
            tblMainControls.Controls.Add(tblButtonControls, 0, 2);
            tblMainControls.Name = "tableLayoutPanel1";
            // 
            // comboBoxEx1
            // 
            ohtCboFontNames.DisplayMember = "Text";
            resources.ApplyResources(ohtCboFontNames, "comboBoxEx1");
            ohtCboFontNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            ohtCboFontNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ohtCboFontNames.FormattingEnabled = true;
            ohtCboFontNames.Name = "comboBoxEx1";
            ohtCboFontNames.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // comboBoxEx2
            //
            ohtCboFontSizes.DisplayMember = "Text";
            resources.ApplyResources(ohtCboFontSizes, "comboBoxEx2");
            ohtCboFontSizes.DrawMode = DrawMode.OwnerDrawFixed;
            ohtCboFontSizes.FormattingEnabled = true;
            ohtCboFontSizes.Name = "comboBoxEx2";
            ohtCboFontSizes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX1
            // 
            this.ohtBtnBold.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // AutoCheckOnClick makes these act as toggles, and the click handlers in FillFonts
            // read their Checked state.
            this.ohtBtnBold.AutoCheckOnClick = true;
            resources.ApplyResources(this.ohtBtnBold, "buttonX1");
            this.ohtBtnBold.Name = "buttonX1";
            this.ohtBtnBold.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX2
            // 
            this.ohtBtnItalic.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ohtBtnItalic.AutoCheckOnClick = true;
            resources.ApplyResources(this.ohtBtnItalic, "buttonX2");
            this.ohtBtnItalic.Name = "buttonX2";
            this.ohtBtnItalic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // textBoxX1
            // 
            this.ohtFontDirty.Border.Class = "TextBoxBorder";
            this.ohtFontDirty.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tblMainControls.SetColumnSpan(this.ohtFontDirty, 4);
            resources.ApplyResources(this.ohtFontDirty, "textBoxX1");
            this.ohtFontDirty.Name = "textBoxX1";
            this.ohtFontDirty.PreventEnterBeep = true;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tblButtonControls, "tableLayoutPanel4");
            this.tblMainControls.SetColumnSpan(this.tblButtonControls, 4);
            this.tblButtonControls.Controls.Add(this.ohtBtnSubmit, 1, 0);
            this.tblButtonControls.Controls.Add(this.ohtBtnCancel, 2, 0);
            this.tblButtonControls.Name = "tableLayoutPanel4";
            // 
            // buttonX3
            // 
            this.ohtBtnSubmit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ohtBtnSubmit, "buttonX3");
            this.ohtBtnSubmit.Name = "buttonX3";
            this.ohtBtnSubmit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX4
            // 
            this.ohtBtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ohtBtnCancel, "buttonX4");
            this.ohtBtnCancel.Name = "buttonX4";
            this.ohtBtnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CtlTextEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(ohtPanel);
            this.DoubleBuffered = true;
            this.Name = "CtlTextEditor";
            ohtPanel.ResumeLayout(false);
            tblMainControls.ResumeLayout(false);
            tblButtonControls.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Called at the end of FillFonts, so submit, cancel, drag and key handling are wired only
        /// by the constructor that takes text and a font.
        /// </summary>
        void FillOtherEvents()
        {
            this.ohtBtnSubmit.Click += new System.EventHandler(this.OnControlSubmitClick);
            this.ohtBtnCancel.Click += new System.EventHandler(this.OnControlCancelClick);
            ohtFontDirty.MouseDown += OnControlMouseDown;
            ohtFontDirty.MouseUp += OnControlMouseUp;
            ohtFontDirty.MouseMove += OnControlMouseMove;
            ohtFontDirty.MouseLeave += OnControlMouseLeave;
            ohtFontDirty.KeyDown += OnControlKeyDown;
        }

        /// <summary>
        /// Copies the text box font and text into the result properties first, because subscribers
        /// of the submit event read them. With no font the fallback Tahoma, 9, Regular is reported.
        /// </summary>
        void OnControlSubmitClick(object sender, EventArgs e)
        {
            var osFont = ohtFontDirty.Font;
            FontName = osFont != null ? osFont.FontFamily.Name : osScriptFontName;
            FontSize = osFont != null ? osFont.Size : 9f;
            FontStyle = osFont != null ? osFont.Style : System.Drawing.FontStyle.Regular;
            ResultText = ohtFontDirty.Text;
            Result = DialogResult.OK;
            FireOnSubmit();
        }

        void OnControlCancelClick(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            FireOnCancel();
        }

        /// <summary>
        /// A press in the 8-pixel band at the bottom-right corner starts a resize; anywhere else
        /// starts a move. For example, with a 200 by 100 text box, X from 193 to 199 and Y from 93
        /// to 99 both fall in the band.
        /// </summary>
        void OnControlMouseDown(object sender, MouseEventArgs e)
        {
            var osScreenPoint = ohtFontDirty.PointToScreen(e.Location);
            mouseStartX = osScreenPoint.X;
            mouseStartY = osScreenPoint.Y;
            isMouseDown = true;
            isResizing = e.X > ohtFontDirty.Width - 8
                         && e.X < ohtFontDirty.Width
                         && e.Y > ohtFontDirty.Height - 8
                         && e.Y < ohtFontDirty.Height;
        }

        /// <summary>
        /// Releasing or leaving the text box ends the drag, so a later MouseMove without a new
        /// press is ignored.
        /// </summary>
        void OnControlMouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = isResizing = false;
            mouseStartX = mouseStartY = -1;
        }

        void OnControlMouseLeave(object sender, EventArgs e)
        {
            isMouseDown = isResizing = false;
            mouseStartX = mouseStartY = -1;
        }

        /// <summary>
        /// Each move reports the change since the previous event, then makes the current point the
        /// new start, so deltas do not add up. For example, a start at (100,100) and a move to
        /// (104,97) gives (4,-3): a resize requests Width+4 by Height-3, and a move requests
        /// Left+4, Top-3.
        /// </summary>
        void OnControlMouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDown)
                return;

            var osScreenPoint = ohtFontDirty.PointToScreen(e.Location);
            moveDeltaX = osScreenPoint.X - mouseStartX;
            moveDeltaY = osScreenPoint.Y - mouseStartY;

            // Zero deltas raise nothing, so repeated MouseMove events at the same point produce no
            // requests.
            if (moveDeltaX != 0 || moveDeltaY != 0)
            {
                if (isResizing)
                    FireOnSizeControl(new Size(this.Width + moveDeltaX, this.Height + moveDeltaY));
                else
                    FireOnMoveControl(new Point(this.Left + moveDeltaX, this.Top + moveDeltaY));
            }

            mouseStartX = osScreenPoint.X;
            mouseStartY = osScreenPoint.Y;
        }

        /// <summary>
        /// Escape raises the cancel event directly, leaving Result unchanged, and F2 goes through
        /// the same path as the submit button.
        /// </summary>
        void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                FireOnCancel();
                return;
            }

            if (e.KeyCode == Keys.F2)
                OnControlSubmitClick(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Disposes the components container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
#pragma warning restore CS1591, CS0169, CS0649, CS0108

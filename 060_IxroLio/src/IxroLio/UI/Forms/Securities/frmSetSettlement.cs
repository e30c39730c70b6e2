/*
 * A modal dialog for entering the underlying settlement price of one option. The constructor loads
 * an icon if one exists and fills the numeric input from the option's current
 * UnderlyingSettlementPrice. Pressing OK, or Enter in the input, reads the value, drops anything
 * below double.Epsilon, writes the rest back to the option and closes with OK. Escape or the
 * Cancel button closes with Cancel, and the Shown handler sizes the form around the layout panel.
 */
using galdaLio.Options;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Linq;
using galdaLio;
using beeUI;
using renlaVel;
using elbeRen;
using beeTheoreticals;
using beeHistoricalData;
using galdaLio.Strategies;
using galdaLio.Analysis;
using galdaLio.Trades;
using zalneBex;


namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSetSettlement : MetroForm
    {

        /// <summary>
        /// The option being edited. Dispose clears this reference, and when it is null the OK
        /// handler does nothing.
        /// </summary>
        Option beOption;

        public frmSetSettlement(Option option)
        {
            InitializeComponent();

            // The icon path is built from the application's long name with spaces removed plus a
            // suffix. If no such file exists, the form keeps its default icon.
            string ic = Path.Combine(MainApp.DataPath, @"Themes\Configurations\Icons\icon_"
                + Properties.Settings.Default.applicationLongName.Replace(" ", "") + Properties.Settings.Default.iconFileNameSuffix + ".ico");
            if (File.Exists(ic))
            {
                    this.Icon = new Icon(ic);
            }

            beOption = option;

            if (beOption == null)
                return;

            // Shows up to Decimals+1 optional digits after the point. For example, Decimals 2
            // gives "0.###". The cast to Security is only there to read Decimals.
            beeDoubleInput1.DisplayFormat = "0." + new string('#', ((Security)beOption).Decimals + 1);

            // NaN, infinity, zero, negative and tiny prices all load as 0 rather than being shown
            // as they are.
            if (double.IsNaN(beOption.UnderlyingSettlementPrice) || double.IsInfinity(beOption.UnderlyingSettlementPrice) || beOption.UnderlyingSettlementPrice < double.Epsilon)
            {
                beeDoubleInput1.Value = 0d;
            }
            else
            {
                beeDoubleInput1.Value = beOption.UnderlyingSettlementPrice;
                // The display format is reapplied only when a real price was loaded.
                beeDoubleInput1.SetDisplayFormat();
            }
            
            
            labelXName.Text = beOption.Name;
        }


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                // Drops the reference to the option once the dialog is disposed.
                beOption = null;
            }
                
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Handles the Shown event of the InputForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void MoveSelfToParent(object sender, EventArgs e)
        {
            // The size is the panel size plus a 40 by 70 margin, with a minimum of 400 by 150. For
            // example, a 750x260 panel gives a 790x330 form.
            int x = Math.Max(beeTableLayoutPanel1.Size.Width + 40, 400);
            int y = Math.Max(beeTableLayoutPanel1.Size.Height + 70, 150);

            this.Size = new Size(x, y);
        }
        /// <summary>
        /// Handles the KeyDown event of the beeDoubleInput1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Marking the key handled keeps the input control from acting on it.
                e.Handled = true;
                DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                // Enter reuses the OK logic. The handler does not read its arguments, so passing
                // null is harmless.
                buttonXOK_Click(null, null);
                return;
            }


        }


        /// <summary>
        /// Handles the Click event of the OkButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonXOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (beOption != null)
                {
                    double i = beeDoubleInput1.GetInputValue();

                    // Zero, negative and sub-Epsilon inputs are ignored without a message, and the
                    // dialog stays open.
                    if (i < double.Epsilon)
                        return;

                    // The option object is changed in place, before the dialog closes.
                    beOption.UnderlyingSettlementPrice = i;

                    DialogResult = DialogResult.OK;
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and the dialog stays open.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            beeTableLayoutPanel1 = new beeTableLayoutPanel();
            labelXName = new Label();
            labelXUnderlyingName = new Label();
            beeDoubleInput1 = new beeDoubleInput();
            buttonXOK = new ButtonX();
            buttonXCancel = new ButtonX();
            panelEx1 = new PanelEx();
            beeTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)beeDoubleInput1).BeginInit();
            panelEx1.SuspendLayout();
            SuspendLayout();
            // 
            // beeTableLayoutPanel1
            // 
            beeTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            beeTableLayoutPanel1.ColumnCount = 3;
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            beeTableLayoutPanel1.Controls.Add(labelXName, 1, 1);
            beeTableLayoutPanel1.Controls.Add(labelXUnderlyingName, 1, 2);
            beeTableLayoutPanel1.Controls.Add(beeDoubleInput1, 2, 2);
            beeTableLayoutPanel1.Controls.Add(buttonXOK, 2, 4);
            beeTableLayoutPanel1.Controls.Add(buttonXCancel, 3, 4);
            beeTableLayoutPanel1.Dock = DockStyle.Fill;
            beeTableLayoutPanel1.Location = new Point(20, 20);
            beeTableLayoutPanel1.Margin = new Padding(0);
            beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            beeTableLayoutPanel1.RowCount = 5;
            beeTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            beeTableLayoutPanel1.RowStyles.Add(new RowStyle());
            beeTableLayoutPanel1.RowStyles.Add(new RowStyle());
            beeTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            beeTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            beeTableLayoutPanel1.Size = new Size(750, 260);
            beeTableLayoutPanel1.TabIndex = 2;
            // 
            // labelXName
            // 
            labelXName.AutoSize = true;
            beeTableLayoutPanel1.SetColumnSpan(labelXName, 3);
            labelXName.Dock = DockStyle.Fill;
            labelXName.Location = new Point(153, 8);
            labelXName.Margin = new Padding(3, 3, 3, 5);
            labelXName.Name = "labelXName";
            labelXName.Size = new Size(144, 17);
            labelXName.TabIndex = 22;
            labelXName.Text = "labelXName";
            labelXName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelXUnderlyingName
            // 
            labelXUnderlyingName.AutoSize = true;
            labelXUnderlyingName.Dock = DockStyle.Fill;
            labelXUnderlyingName.Location = new Point(153, 33);
            labelXUnderlyingName.Margin = new Padding(3, 3, 3, 8);
            labelXUnderlyingName.Name = "labelXUnderlyingName";
            labelXUnderlyingName.Size = new Size(144, 17);
            labelXUnderlyingName.TabIndex = 28;
            // 
            // beeDoubleInput1
            // 
            beeDoubleInput1.AutoAdjustSmallIncrements = false;
            beeDoubleInput1.AutoSelectAll = true;
            // 
            // 
            // 
            beeDoubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            beeDoubleInput1.BackgroundStyle.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Border;
            beeDoubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            beeDoubleInput1.ButtonFreeText.Shortcut = eShortcut.F2;
            beeTableLayoutPanel1.SetColumnSpan(beeDoubleInput1, 2);
            beeDoubleInput1.Dock = DockStyle.Fill;
            beeDoubleInput1.DynamicTextWidth = false;
            beeDoubleInput1.Increment = 0.01D;
            // 
            // 
            // 
            beeDoubleInput1.MaskInputSettings.BeepOnError = false;
            beeDoubleInput1.MaskInputSettings.BeepOnKeyError = false;
            beeDoubleInput1.MaskInputSettings.HidePromptOnLeave = true;
            beeDoubleInput1.MaskInputSettings.Mask = "0.0000;-0.0000; ";
            beeDoubleInput1.MaskInputSettings.Text = "";
            // 
            // 
            // 
            beeDoubleInput1.MouseDownButton1.CustomShortcutText = "";
            beeDoubleInput1.MouseDownButton1.Text = "";
            beeDoubleInput1.Name = "beeDoubleInput1";
            beeDoubleInput1.ShowUpDown = false;
            beeDoubleInput1.Size = new Size(444, 29);
            beeDoubleInput1.TabIndex = 29;
            beeDoubleInput1.KeyDown += OnKeyDown;
            // 
            // buttonXOK
            // 
            buttonXOK.AccessibleRole = AccessibleRole.PushButton;
            buttonXOK.Dock = DockStyle.Fill;
            buttonXOK.Location = new Point(556, 200);
            buttonXOK.Margin = new Padding(3, 0, 3, 0);
            buttonXOK.Name = "buttonXOK";
            buttonXOK.Size = new Size(94, 30);
            buttonXOK.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonXOK.TabIndex = 0;
            buttonXOK.Text = "IxroLio.UI.btnOk";
            buttonXOK.Click += buttonXOK_Click;
            // 
            // buttonXCancel
            // 
            buttonXCancel.AccessibleRole = AccessibleRole.PushButton;
            buttonXCancel.DialogResult = DialogResult.Cancel;
            buttonXCancel.Dock = DockStyle.Fill;
            buttonXCancel.Location = new Point(656, 200);
            buttonXCancel.Margin = new Padding(3, 0, 3, 0);
            buttonXCancel.Name = "buttonXCancel";
            buttonXCancel.Size = new Size(91, 30);
            buttonXCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonXCancel.TabIndex = 1;
            buttonXCancel.Text = "IxroLio.UI.btnCancel";
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = System.Drawing.Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(beeTableLayoutPanel1);
            panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            panelEx1.Dock = DockStyle.Fill;
            panelEx1.Location = new Point(0, 0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(790, 300);
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 3;
            // 
            // frmSetSettlement
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(panelEx1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSetSettlement";
            Shown += MoveSelfToParent;
            beeTableLayoutPanel1.ResumeLayout(false);
            beeTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)beeDoubleInput1).EndInit();
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private beeTableLayoutPanel beeTableLayoutPanel1;
        private PanelEx panelEx1;
        private Label labelXName;
        private Label labelXUnderlyingName;
        private ButtonX buttonXOK;
        private ButtonX buttonXCancel;
        /// <summary>
        /// The price input. Its KeyDown event is wired to OnKeyDown.
        /// </summary>
        private beeDoubleInput beeDoubleInput1;

        #endregion

    }
}

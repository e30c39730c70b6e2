/*
 * Builds a fixed-size dialog with a label, an integer up-down input (minimum 1, starting at 1),
 * and OK and Cancel buttons. The panel, layout and buttons live in a shared FormControls holder,
 * which the constructor must create before InitializeComponent fills it. It also holds static
 * generic helpers that each set or read one property on a DotNetBar or WinForms object and ignore
 * their trailing arguments, plus a nested class that only holds references to wizard controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using beeUI;

namespace SecurityGrid
{
    internal sealed class DataEntryForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private IContainer components;
        private Label labelX1;
        private IntegerInput integerInput1;
        private FuturesSymbolEditForm.FormControls controls;

        public int QuantityInputWidth()
        {
            return ControlHelper.ႨႨ<IntegerInput>(integerInput1, 237, 237);
        }

        public DataEntryForm()
        {
            // This must run before InitializeComponent, which writes straight into this holder's
            // fields and would throw a NullReferenceException if it were still null.
            controls = new FuturesSymbolEditForm.FormControls();
            InitializeComponent();

            // icon
            string icon = AppDomain.CurrentDomain.BaseDirectory
                + SymbolManager2.Resources.Forms.FormSectors.Ⴗ(2, null, typeof(ContractIdWizardForm), 1750130650)
                + PurchaseOrderPanel.ReadTableString(2, 4, typeof(SecuritiesPanel.ResourceKey), 1009689206);
            // If no file exists at the built path, the form keeps its default icon instead of
            // failing in the Icon constructor.
            if (File.Exists(icon))
                this.Icon = new Icon(icon);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataEntryForm));

            // ==> Controls
            this.controls.Panel = new PanelEx();
            this.controls.Layout = new beeTableLayoutPanel();
            this.labelX1 = new Label();
            this.integerInput1 = new IntegerInput();
            this.controls.OkButton = new ButtonX();
            this.controls.CancelButton = new ButtonX();

            this.controls.Panel.SuspendLayout();
            this.controls.Layout.SuspendLayout();
            ((ISupportInitialize)(this.integerInput1)).BeginInit();
            this.SuspendLayout();

            // panel
            this.controls.Panel.CanvasColor = Color.Empty;
            this.controls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.controls.Panel.Controls.Add(this.controls.Layout);
            this.controls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.controls.Panel, LegendForm.DecodeString(174624998, 2, null));
            this.controls.Panel.Name = LegendForm.DecodeString(174624992, 4, null);
            this.controls.Panel.Style.Alignment = StringAlignment.Center;
            this.controls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.controls.Panel.Style.Border = eBorderType.SingleLine;
            this.controls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.controls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.controls.Panel.Style.GradientAngle = 90;

            // layout
            resources.ApplyResources(this.controls.Layout, LegendForm.DecodeString(174625196, 1, null));
            this.controls.Layout.Controls.Add(this.labelX1, 1, 1);
            this.controls.Layout.Controls.Add(this.integerInput1, 2, 1);
            this.controls.Layout.Controls.Add(this.controls.OkButton, 2, 3);
            this.controls.Layout.Controls.Add(this.controls.CancelButton, 3, 3);
            this.controls.Layout.Name = LegendForm.DecodeString(174625193, 4, null);

            // labelX1
            resources.ApplyResources(this.labelX1, LegendForm.DecodeString(174625565, 7, null));
            this.labelX1.Name = LegendForm.DecodeString(174625564, 6, null);

            // integerInput1
            this.integerInput1.BackgroundStyle.Class = SymbolManager2.Resources.Forms.FormSectors.Ⴗ(8, null, typeof(SymbolManager2.Resources.Forms.FrmDataLogin), 1750129689);
            this.integerInput1.BackgroundStyle.CornerType = eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = eShortcut.F2;
            this.controls.Layout.SetColumnSpan(this.integerInput1, 2);
            resources.ApplyResources(this.integerInput1, SymbolManager2.Resources.Forms.FormSectors.Ⴗ(3, null, typeof(FuturesSymbolEditForm), 1750130408));
            this.integerInput1.MinValue = 1;
            this.integerInput1.Name = SymbolManager2.Resources.Forms.FormSectors.Ⴗ(2, null, typeof(BrokerGridPanel.BrokerEntry), 1750130409);
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Value = 1;

            // ok button
            this.controls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.OkButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.controls.OkButton, LegendForm.DecodeString(174625557, 7, null));
            this.controls.OkButton.Name = LegendForm.DecodeString(174625562, 8, null);
            this.controls.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;

            // cancel button
            this.controls.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.CancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.controls.CancelButton, LegendForm.DecodeString(174625560, 6, null));
            this.controls.CancelButton.Name = LegendForm.DecodeString(174625562, 4, null);
            this.controls.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;

            // form
            resources.ApplyResources(this, LegendForm.DecodeString(174625570, 4, null));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.controls.Panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CommissionForm.ႷႨ(1, 'Z', 659077588, 0);
            this.controls.Panel.ResumeLayout(false);
            this.controls.Layout.ResumeLayout(false);
            this.controls.Layout.PerformLayout();
            ((ISupportInitialize)(this.integerInput1)).EndInit();
            this.ResumeLayout(false);
        }

        static DataEntryForm()
        {
            // A static constructor runs once, before the first instance is created or any static
            // member is used.
            SymbolManager2.Resources.Forms.FormLegend.Ⴓ();
        }

        internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, char reserved1, short reserved2) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }

        internal static void SetControlColors<T0>(T0 control, Color color, short reserved1, int reserved2) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static void SetGridOptions<T0>(T0 container, bool value, short reserved1, int reserved2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            // One flag drives both properties, so a grid with check boxes shown is also read-only,
            // and clearing the flag turns both off.
            container.ShowCheckBox = value;
            container.ReadOnly = value;
        }

        internal static void SetListItemChecked<T0>(T0 item, bool value, short reserved1, int reserved2) where T0 : ListViewItem
        {
            item.Checked = value;
        }

        internal static double ComputePower(double value, double exponent, char reserved1, int reserved2)
        {
            // For example, (2, 3) returns 8. A negative base with a fractional exponent returns
            // NaN and does not throw.
            return Math.Pow(value, exponent);
        }

        internal static int GetProgressMaximum<T0>(T0 progressBar, int reserved1, short reserved2) where T0 : ProgressBarX
        {
            return progressBar.Maximum;
        }

        internal static void SetBorderLeft<T0>(T0 style, eStyleBorderType borderType, char reserved1, short reserved2) where T0 : ElementStyle
        {
            style.BorderLeft = borderType;
        }

        internal static void SetBorderLeftWidth<T0>(T0 style, int width, short reserved1, int reserved2) where T0 : ElementStyle
        {
            style.BorderLeftWidth = width;
        }

        /// <summary>
        /// Groups references to a wizard page's labels, inputs, group panels and layouts. The empty
        /// constructor leaves every field null or zero until it is assigned.
        /// </summary>
        internal sealed class DataEntryControls
        {
            internal int Index;
            internal Wizard Wizard;
            internal DoubleInput ValueInput;
            internal Label TitleLabel;
            internal Label DescriptionLabel;
            internal WizardPage Page;
            internal TextBoxX NameBox;
            internal Label NameLabel;
            internal Label AmountLabel;
            internal Label RateLabel;
            internal Label MinimumLabel;
            internal Label MaximumLabel;
            internal Label StepLabel;
            internal Label UnitLabel;
            internal DoubleInput MinimumInput;
            internal DoubleInput MaximumInput;
            internal beeTableLayoutPanel RatesLayout;
            internal GroupPanel RatesGroup;
            internal beeTableLayoutPanel LimitsLayout;
            internal GroupPanel LimitsGroup;
            internal Label NoteLabel;
            internal CheckBoxX EnableCheck;
            internal CheckBoxX ApplyCheck;
            internal beeTableLayoutPanel ButtonLayout;
            internal PanelEx ButtonPanel;

            internal DataEntryControls()
            {
            }
        }
    }
}

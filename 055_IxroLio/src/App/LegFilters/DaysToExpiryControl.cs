/*
 * Lets the user edit a minimum and maximum number of days to expiry in two integer inputs, bound
 * to a SearchOptionDaysToExpiry object. Assigning DaysToExpiryOption copies the object's bounds
 * into the inputs, and the OK button writes them back only when the minimum does not exceed the
 * maximum. The events are private, so callers subscribe through the Add and Remove methods.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.LegFilters
{
    internal sealed class DaysToExpiryControl : UserControl
    {
        #region Events

        private event EventHandler Accepted;

        private event EventHandler Cancelled;

        public void AddAccepted(EventHandler handler)
        {
            Accepted += handler;
        }

        public void RemoveAccepted(EventHandler handler)
        {
            Accepted -= handler;
        }

        public void AddCancelled(EventHandler handler)
        {
            Cancelled += handler;
        }

        public void RemoveCancelled(EventHandler handler)
        {
            Cancelled -= handler;
        }

        #endregion Events

        #region Objects

        private IContainer components = null;

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label labelMin;
        private Label labelMax;
        private IntegerInput integerInputMin;
        private IntegerInput integerInputMax;
        private ButtonX buttonOk;
        private ButtonX buttonCancel;
        private PanelEx panelContent;

        /// <summary>
        /// The option object being edited; while it is null, nothing is loaded into the inputs and
        /// OK writes nothing back.
        /// </summary>
        private SearchOptionDaysToExpiry _daysToExpiryOption;

        #endregion Objects

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasValidRange
        {
            get { return IsRangeValid(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchOptionDaysToExpiry DaysToExpiryOption
        {
            get { return _daysToExpiryOption; }
            set
            {
                _daysToExpiryOption = value;
                // Reloads on every assignment, so assigning the same object again discards edits
                // not yet written back.
                LoadValues();
            }
        }

        #endregion Properties

        #region Constructor

        public DaysToExpiryControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        private void LoadValues()
        {
            if (_daysToExpiryOption == null)
            {
                return;
            }

            // Each bound is read in its own try block, so a failure on one bound does not stop the
            // other from loading; the fallbacks 10 and 40 match the designer's starting values.
            try
            {
                integerInputMin.Value = _daysToExpiryOption.MinLifeDays;
            }
            catch
            {
                integerInputMin.Value = 10;
            }

            try
            {
                integerInputMax.Value = _daysToExpiryOption.MaxLifeDays;
            }
            catch
            {
                integerInputMax.Value = 40;
            }
        }

        private bool IsRangeValid()
        {
            // Inclusive check: min 10 and max 10 pass, min 11 and max 10 fail.
            return integerInputMin.Value <= integerInputMax.Value;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Accepted?.Invoke(this, EventArgs.Empty);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // On an invalid range, focus returns to the minimum input and nothing is written or
            // raised, so the user can correct it.
            if (!HasValidRange)
            {
                integerInputMin.Focus();
                return;
            }

            if (_daysToExpiryOption == null)
            {
                Accepted?.Invoke(this, EventArgs.Empty);
                return;
            }

            // Both bounds are written only after the range check has passed.
            _daysToExpiryOption.MinLifeDays = integerInputMin.Value;
            _daysToExpiryOption.MaxLifeDays = integerInputMax.Value;

            Cancelled?.Invoke(this, EventArgs.Empty);
        }

        #endregion Methods

        #region Managed and Unmanaged Resources Disposal

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Managed and Unmanaged Resources Disposal

        #region Component Designer generated code

        /// <summary>
        /// Both inputs are created with MinValue 1, start at 10 and 40, and are laid out in a table
        /// inside panelContent.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DaysToExpiryControl));
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            labelMin = new Label();
            labelMax = new Label();
            integerInputMin = new IntegerInput();
            integerInputMax = new IntegerInput();
            buttonOk = new ButtonX();
            buttonCancel = new ButtonX();
            panelContent = new PanelEx();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)integerInputMin).BeginInit();
            ((ISupportInitialize)integerInputMax).BeginInit();
            panelContent.SuspendLayout();
            SuspendLayout();
            //
            // tableLayoutPanel
            //
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.BackColor = Color.Transparent;
            tableLayoutPanel.Controls.Add(labelMin, 0, 0);
            tableLayoutPanel.Controls.Add(labelMax, 0, 1);
            tableLayoutPanel.Controls.Add(integerInputMin, 1, 0);
            tableLayoutPanel.Controls.Add(integerInputMax, 1, 1);
            tableLayoutPanel.Controls.Add(buttonOk, 0, 3);
            tableLayoutPanel.Controls.Add(buttonCancel, 1, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            //
            // labelMin
            //
            resources.ApplyResources(labelMin, "labelMin");
            labelMin.Name = "labelMin";
            //
            // labelMax
            //
            resources.ApplyResources(labelMax, "labelMax");
            labelMax.Name = "labelMax";
            //
            // integerInputMin
            //
            resources.ApplyResources(integerInputMin, "integerInputMin");
            integerInputMin.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputMin.BackgroundStyle.CornerType = eCornerType.Square;
            integerInputMin.ButtonCalculator.DisplayPosition = (int)resources.GetObject("integerInputMin.ButtonCalculator.DisplayPosition");
            integerInputMin.ButtonCalculator.Image = (Image)resources.GetObject("integerInputMin.ButtonCalculator.Image");
            integerInputMin.ButtonCalculator.Text = resources.GetString("integerInputMin.ButtonCalculator.Text");
            integerInputMin.ButtonCalculator.Tooltip = resources.GetString("integerInputMin.ButtonCalculator.Tooltip");
            integerInputMin.ButtonClear.DisplayPosition = (int)resources.GetObject("integerInputMin.ButtonClear.DisplayPosition");
            integerInputMin.ButtonClear.Image = (Image)resources.GetObject("integerInputMin.ButtonClear.Image");
            integerInputMin.ButtonClear.Text = resources.GetString("integerInputMin.ButtonClear.Text");
            integerInputMin.ButtonClear.Tooltip = resources.GetString("integerInputMin.ButtonClear.Tooltip");
            integerInputMin.ButtonCustom.DisplayPosition = (int)resources.GetObject("integerInputMin.ButtonCustom.DisplayPosition");
            integerInputMin.ButtonCustom.Image = (Image)resources.GetObject("integerInputMin.ButtonCustom.Image");
            integerInputMin.ButtonCustom.Text = resources.GetString("integerInputMin.ButtonCustom.Text");
            integerInputMin.ButtonCustom.Tooltip = resources.GetString("integerInputMin.ButtonCustom.Tooltip");
            integerInputMin.ButtonCustom2.DisplayPosition = (int)resources.GetObject("integerInputMin.ButtonCustom2.DisplayPosition");
            integerInputMin.ButtonCustom2.Image = (Image)resources.GetObject("integerInputMin.ButtonCustom2.Image");
            integerInputMin.ButtonCustom2.Text = resources.GetString("integerInputMin.ButtonCustom2.Text");
            integerInputMin.ButtonCustom2.Tooltip = resources.GetString("integerInputMin.ButtonCustom2.Tooltip");
            integerInputMin.ButtonDropDown.DisplayPosition = (int)resources.GetObject("integerInputMin.ButtonDropDown.DisplayPosition");
            integerInputMin.ButtonDropDown.Image = (Image)resources.GetObject("integerInputMin.ButtonDropDown.Image");
            integerInputMin.ButtonDropDown.Text = resources.GetString("integerInputMin.ButtonDropDown.Text");
            integerInputMin.ButtonDropDown.Tooltip = resources.GetString("integerInputMin.ButtonDropDown.Tooltip");
            integerInputMin.ButtonFreeText.DisplayPosition = (int)resources.GetObject("integerInputMin.ButtonFreeText.DisplayPosition");
            integerInputMin.ButtonFreeText.Image = (Image)resources.GetObject("integerInputMin.ButtonFreeText.Image");
            integerInputMin.ButtonFreeText.Shortcut = eShortcut.F2;
            integerInputMin.ButtonFreeText.Text = resources.GetString("integerInputMin.ButtonFreeText.Text");
            integerInputMin.ButtonFreeText.Tooltip = resources.GetString("integerInputMin.ButtonFreeText.Tooltip");
            integerInputMin.MinValue = 1;
            integerInputMin.Name = "integerInputMin";
            integerInputMin.ShowUpDown = true;
            integerInputMin.Value = 10;
            //
            // integerInputMax
            //
            resources.ApplyResources(integerInputMax, "integerInputMax");
            integerInputMax.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputMax.BackgroundStyle.CornerType = eCornerType.Square;
            integerInputMax.ButtonCalculator.DisplayPosition = (int)resources.GetObject("integerInputMax.ButtonCalculator.DisplayPosition");
            integerInputMax.ButtonCalculator.Image = (Image)resources.GetObject("integerInputMax.ButtonCalculator.Image");
            integerInputMax.ButtonCalculator.Text = resources.GetString("integerInputMax.ButtonCalculator.Text");
            integerInputMax.ButtonCalculator.Tooltip = resources.GetString("integerInputMax.ButtonCalculator.Tooltip");
            integerInputMax.ButtonClear.DisplayPosition = (int)resources.GetObject("integerInputMax.ButtonClear.DisplayPosition");
            integerInputMax.ButtonClear.Image = (Image)resources.GetObject("integerInputMax.ButtonClear.Image");
            integerInputMax.ButtonClear.Text = resources.GetString("integerInputMax.ButtonClear.Text");
            integerInputMax.ButtonClear.Tooltip = resources.GetString("integerInputMax.ButtonClear.Tooltip");
            integerInputMax.ButtonCustom.DisplayPosition = (int)resources.GetObject("integerInputMax.ButtonCustom.DisplayPosition");
            integerInputMax.ButtonCustom.Image = (Image)resources.GetObject("integerInputMax.ButtonCustom.Image");
            integerInputMax.ButtonCustom.Text = resources.GetString("integerInputMax.ButtonCustom.Text");
            integerInputMax.ButtonCustom.Tooltip = resources.GetString("integerInputMax.ButtonCustom.Tooltip");
            integerInputMax.ButtonCustom2.DisplayPosition = (int)resources.GetObject("integerInputMax.ButtonCustom2.DisplayPosition");
            integerInputMax.ButtonCustom2.Image = (Image)resources.GetObject("integerInputMax.ButtonCustom2.Image");
            integerInputMax.ButtonCustom2.Text = resources.GetString("integerInputMax.ButtonCustom2.Text");
            integerInputMax.ButtonCustom2.Tooltip = resources.GetString("integerInputMax.ButtonCustom2.Tooltip");
            integerInputMax.ButtonDropDown.DisplayPosition = (int)resources.GetObject("integerInputMax.ButtonDropDown.DisplayPosition");
            integerInputMax.ButtonDropDown.Image = (Image)resources.GetObject("integerInputMax.ButtonDropDown.Image");
            integerInputMax.ButtonDropDown.Text = resources.GetString("integerInputMax.ButtonDropDown.Text");
            integerInputMax.ButtonDropDown.Tooltip = resources.GetString("integerInputMax.ButtonDropDown.Tooltip");
            integerInputMax.ButtonFreeText.DisplayPosition = (int)resources.GetObject("integerInputMax.ButtonFreeText.DisplayPosition");
            integerInputMax.ButtonFreeText.Image = (Image)resources.GetObject("integerInputMax.ButtonFreeText.Image");
            integerInputMax.ButtonFreeText.Shortcut = eShortcut.F2;
            integerInputMax.ButtonFreeText.Text = resources.GetString("integerInputMax.ButtonFreeText.Text");
            integerInputMax.ButtonFreeText.Tooltip = resources.GetString("integerInputMax.ButtonFreeText.Tooltip");
            integerInputMax.MinValue = 1;
            integerInputMax.Name = "integerInputMax";
            integerInputMax.ShowUpDown = true;
            integerInputMax.Value = 40;
            //
            // buttonOk
            //
            resources.ApplyResources(buttonOk, "buttonOk");
            buttonOk.AccessibleRole = AccessibleRole.PushButton;
            buttonOk.Name = "buttonOk";
            buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonOk.Click += new EventHandler(ButtonOk_Click);
            //
            // buttonCancel
            //
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonCancel.Click += new EventHandler(ButtonCancel_Click);
            //
            // panelContent
            //
            resources.ApplyResources(panelContent, "panelContent");
            panelContent.CanvasColor = Color.Empty;
            panelContent.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelContent.Controls.Add(tableLayoutPanel);
            panelContent.DisabledBackColor = Color.Empty;
            panelContent.Name = "panelContent";
            panelContent.Style.Alignment = StringAlignment.Center;
            panelContent.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelContent.Style.Border = eBorderType.SingleLine;
            panelContent.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelContent.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelContent.Style.GradientAngle = 90;
            //
            // DaysToExpiryControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelContent);
            DoubleBuffered = true;
            Name = "DaysToExpiryControl";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)integerInputMin).EndInit();
            ((ISupportInitialize)integerInputMax).EndInit();
            panelContent.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}

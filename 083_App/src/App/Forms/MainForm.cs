/*
 * Shows a fixed-size dialog with a label, a whole-number input that starts at 1 and cannot go
 * below 1, and OK and Cancel buttons, so a caller can read the chosen number through ClampedValue
 * after OK.
 */
#region auto generated
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
#endregion

namespace App.Forms
{
    internal sealed class MainForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region 폼
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the child controls; their fields stay null until InitializeComponent creates them.
        /// </summary>
        private OptionChainForm3.FormControls options = new OptionChainForm3.FormControls();

        public int ClampedValue
        {
            get { return this.options.intervalInput.Value; }
        }

        public MainForm()
        {
            this.InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(0L, 224314732, null, 8), DataFeedForm2.DecodeText(7, 1071696221, 0));
            // The icon is set only when the combined path exists on disk; otherwise the form keeps
            // its default icon.
            if (File.Exists(iconPath)) this.Icon = new System.Drawing.Icon(iconPath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Initialize Components
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.options.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.options.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.options.headerLabel = new System.Windows.Forms.Label();
            this.options.intervalInput = new DevComponents.Editors.IntegerInput();
            this.options.applyButton = new DevComponents.DotNetBar.ButtonX();
            this.options.cancelButton = new DevComponents.DotNetBar.ButtonX();
            ((System.Windows.Forms.Control)this.options.contentPanel).SuspendLayout();
            ((System.Windows.Forms.Control)this.options.layoutPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.options.intervalInput).BeginInit();
            ((System.Windows.Forms.Control)this).SuspendLayout();

            #region 컨트롤러

            //--------------------------------------
            // contentPanel
            //--------------------------------------
            this.options.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.options.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ((System.Windows.Forms.Control)this.options.contentPanel).Controls.Add((System.Windows.Forms.Control)this.options.layoutPanel);
            this.options.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.options.contentPanel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224313677, null, 6));
            this.options.contentPanel.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(13L, 224313678, null, 5);
            this.options.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.options.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.options.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.options.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.options.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.options.contentPanel.Style.GradientAngle = 90;

            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.options.layoutPanel, StringLookup.GetText(961374072, null, 6, 11L));
            this.options.layoutPanel.Controls.Add(this.options.headerLabel, 1, 1);
            this.options.layoutPanel.Controls.Add(this.options.intervalInput, 2, 1);
            this.options.layoutPanel.Controls.Add(this.options.applyButton, 2, 3);
            this.options.layoutPanel.Controls.Add(this.options.cancelButton, 3, 3);
            this.options.layoutPanel.Name = StringLookup.GetText(961374074, null, 4, 7L);

            //--------------------------------------
            // headerLabel
            //--------------------------------------
            resources.ApplyResources(this.options.headerLabel, StringLookup.GetText(961374074, null, 8, 6L));
            this.options.headerLabel.Name = StringLookup.GetText(961374068, null, 6, 11L);

            // 
            // intervalInput
            // 
            this.options.intervalInput.BackgroundStyle.Class = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224313685, null, 2);
            this.options.intervalInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.options.intervalInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.options.layoutPanel.SetColumnSpan(this.options.intervalInput, 2);
            resources.ApplyResources(this.options.intervalInput, DataFeedForm.LookupText(2L, 3, 851694384));
            this.options.intervalInput.MinValue = 1;
            this.options.intervalInput.Name = DataFeedForm.LookupText(0L, 0, 851694387);
            this.options.intervalInput.ShowUpDown = true;
            this.options.intervalInput.Value = 1;

            //
            // applyButton
            //
            this.options.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.options.applyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.options.applyButton, DataFeedForm2.DecodeText(5, 1071697156, 5));
            this.options.applyButton.Name = DataFeedForm2.DecodeText(17, 1071697157, 4);
            this.options.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            //
            // cancelButton
            //
            this.options.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.options.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.options.cancelButton, DataFeedForm2.DecodeText(3, 1071695873, 6));
            this.options.cancelButton.Name = DataFeedForm2.DecodeText(28, 1071695877, 2);
            this.options.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            //--------------------------------------
            // MainForm
            //--------------------------------------
            #endregion

            #region 폼

            resources.ApplyResources(this, StringLookup.GetText(961374067, null, 5, 1L));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.options.contentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ColumnReader.ReadText('¯', 13, 1455501254, 7);

            ((System.Windows.Forms.Control)this.options.contentPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)this.options.layoutPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)this.options.layoutPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.options.intervalInput).EndInit();
            ((System.Windows.Forms.Control)this).ResumeLayout(false);

            #endregion
        }

        #endregion
    }
}

#region Using

using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

#endregion // Using

namespace App.GridEditing
{
    sealed partial class ProgressDialog
    {
        #region Fields

        private ProgressBarX progressBar;

        #endregion //Fields

        #region Constructors

        static ProgressDialog() { 
			FuturesSymbolDialog.RegisterResourceResolver(); }

        internal sealed class ProgressParts
        {
            internal int index;
            internal int total;
            internal Label titleLabel;
            internal Label statusLabel;
            internal TextBoxX inputBox;

            internal ProgressParts() { }
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ControlBundle
        {
            internal int count;
            internal IContainer components;
            internal PanelEx panel;
            internal Label caption;
            internal ComboBoxEx firstCombo;
            internal ComboBoxEx secondCombo;
            internal ButtonX button;
        }

        #endregion //Constructors

        #region Methods

        // <summary>
        // Releases the resources used by the form.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && layout.Components != null) layout.Components.Dispose();
            base.Dispose(disposing);
        }

        // <summary>
        // Initializes the component.
        // </summary>
        void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ProgressDialog));
            layout.MainPanel = new PanelEx();                       // Initialisation
            layout.LayoutPanel = new beeTableLayoutPanel();         // Initialisation
            progressBar = new ProgressBarX();                       // Initialisation
            layout.MainPanel.SuspendLayout();                       // PanelEx
            layout.LayoutPanel.SuspendLayout();                     // beeTableLayoutPanel
            SuspendLayout();                                        // Control
            resources.ApplyResources(layout.MainPanel, ComboBoxHelpers.GetCachedString('¡', 2, 1185775397, null));
            layout.MainPanel.CanvasColor = Color.Empty;
            layout.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            layout.MainPanel.Controls.Add(layout.LayoutPanel);
            layout.MainPanel.DisabledBackColor = Color.Empty;
            FormBrokerCosts.SetControlText<Control, string>(layout.MainPanel, ComboBoxHelpers.GetCachedString('\u0082', 7, 1185775392, null), 'Ƌ', 511);
            layout.MainPanel.Style.Alignment = StringAlignment.Center;
            layout.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            layout.MainPanel.Style.Border = eBorderType.SingleLine;
            layout.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            layout.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            layout.MainPanel.Style.GradientAngle = 90;
            resources.ApplyResources(layout.LayoutPanel, ComboBoxHelpers.GetCachedString('s', 8, 1185775360, null));
            layout.LayoutPanel.Controls.Add(progressBar, 1, 1);
            FormBrokerCosts.SetControlText<Control, string>(layout.LayoutPanel, ComboBoxHelpers.GetCachedString('?', 4, 1185775372, null), 'ͬ', 792);
            resources.ApplyResources(progressBar, CtlSecurityDetailsVirtual.DecodeString(2069683537, 26, 6, 0));
            progressBar.BackgroundStyle.CornerType =
                eCornerType.Square;
            progressBar.Name = CtlSecurityDetailsVirtual.DecodeString(2069683542, 25, 12, 7);
            progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
            progressBar.TextVisible = true;
            resources.ApplyResources(
                this, DataFeedForm.DecodeString(4, 1L, 1083098746));
            AutoScaleMode =
                AutoScaleMode.Font;
            Controls.Add(layout.MainPanel);
            DoubleBuffered = true;
            FormBorderStyle =
                FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = BrokerCostsWizardForm.DecodeString(1329797226, 'l', 5);
            layout.MainPanel.ResumeLayout(false);
            layout.LayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion //Methods
    }
}

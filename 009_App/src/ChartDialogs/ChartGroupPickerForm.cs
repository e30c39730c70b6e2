/*
 * Hosts a VolumeOverlayEditor inside a dialog's table layout and grows the window so the editor
 * keeps the size it had before docking. The editor passed to the constructor is kept in a field.
 * The Apply button reads that editor's overlay parameters and passes them back to its
 * ApplyParameters. The OK button only sets the dialog result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using beeUI;

namespace ChartDialogs
{
    internal sealed partial class ChartGroupPickerForm : MetroForm
    {
        /// <summary>
        /// Stays null when the constructor receives null, and then Apply does nothing.
        /// </summary>
        private readonly VolumeOverlayEditor overlayEditor;

        public ChartGroupPickerForm(VolumeOverlayEditor overlayEditor)
        {
            InitializeComponent();
            SuspendLayout();

            // Makes sure the form has a window handle before the icon and editor are set up.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            IntPtr tmpHwnd = this.Handle;

            //icon
            string iconPath = WinControls.GetAppPath() + "Monarch-Suit-icon.png";
            if (File.Exists(iconPath))
            {
                using (Bitmap iconBitmap = new Bitmap(iconPath))
                {
                    this.Icon = Icon.FromHandle(iconBitmap.GetHicon());
                }
            }

            // With no editor the dialog shows empty, but it still calls ResumeLayout to match the
            // earlier SuspendLayout.
            if (overlayEditor == null) { ResumeLayout(); return; }

            this.overlayEditor = overlayEditor;

            overlayEditor.CreateControl();
            // This size is taken before docking, so it can be compared with the docked size below.
            Size originalSize = overlayEditor.Size;

            //host the editor in the layout, then grow the form so the editor keeps its size
            overlayEditor.Dock = DockStyle.Fill;
            tableLayoutPanel.Controls.Add(overlayEditor, 0, 0);
            // The editor fills row 0 across all four columns.
            tableLayoutPanel.SetColumnSpan(overlayEditor, 4);

            Size dockedSize = overlayEditor.Size;
            // For example, if the editor is 400x300 before docking and 380x250 after, the form
            // grows by 20 in width and 50 in height. A negative difference shrinks the form.
            int borderWidth = originalSize.Width - dockedSize.Width;
            int borderHeight = originalSize.Height - dockedSize.Height;

            Size newWindowSize = new System.Drawing.Size(this.Width + borderWidth, this.Height + borderHeight);
            this.Size = newWindowSize;
            ResumeLayout();
            overlayEditor.BringToFront();
            overlayEditor.Focus();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (overlayEditor == null) return;
            // Passes the editor's current overlay parameters back to the editor itself.
            overlayEditor.ApplyParameters(overlayEditor.GetOverlay().Parameters);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult also closes it.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        internal sealed class DesignerControls
        {
            internal StockChartDX.CandlesParameters ChartParameters;
            internal IContainer Components;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SourceComboBox;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label CaptionLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.ColorPickerButton UpColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton DownColorButton;
            internal DevComponents.DotNetBar.Controls.CheckBoxX OutlineCheckBox;

            internal DesignerControls()
            {
            }
        }
    }
}

/*
 * Renders a Twitter status as a label docked to fill the control, and supplies three generic
 * static helpers that each forward to one Windows Forms member: reading a file dialog's chosen
 * name, setting a control's column span in a table layout, and assigning a container's auto-scale
 * dimensions.
 */
using System.Drawing;
using System.Windows.Forms;

using TweetSharp;

using beeUI;

namespace garraTra
{
    public partial class ctlTwitterStatus : UserControl
    {
        /// <summary>
        /// Shows one status: its text in a label that fills the control.
        /// </summary>
        public void Setup(TwitterStatus status)
        {
            // Each call adds another label and removes none already present, so calling Setup
            // twice leaves two fill-docked labels.
            Controls.Add(new Label { Text = status.Text, Dock = DockStyle.Fill, AutoSize = false });
        }

        [System.Security.SecuritySafeCritical]
        internal static string ExtractFileName<T0>(T0 dialog, char key, short salt) where T0 : FileDialog
        {
            return dialog.FileName;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyColumnSpan<T0, T1>(T1 panel, T0 control, int span, int key, char salt) where T0 : Control where T1 : TableLayoutPanel
        {
            panel.SetColumnSpan(control, span);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyAutoScaleDimensions<T0>(T0 container, SizeF dimensions, int key, int salt) where T0 : ContainerControl
        {
            container.AutoScaleDimensions = dimensions;
        }
    }
}

/*
 * Thin static helpers for the acquisition-parameters form. Each forwards a single property read,
 * property write or library call for chart points and titles, table layouts, panels, picture
 * boxes, paths, timing, message pumping, dialogs, DotNetBar items, the logger and string
 * formatting. Each carries SecuritySafeCritical, so under code-access-security rules transparent
 * callers can reach the wrapped member through it. None keeps state or checks arguments, so a null
 * target fails just as the direct access would.
 */
using DevComponents.DotNetBar.Metro;
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmAcquisitionParams : MetroForm
    {
        [SecuritySafeCritical]
        internal static void SetMarkerStyle(DataPointCustomProperties point, MarkerStyle markerStyle)
        {
            point.MarkerStyle = markerStyle;
        }

        [SecuritySafeCritical]
        internal static void SetTitleDockedToChartArea(Title title, string chartArea)
        {
            title.DockedToChartArea = chartArea;
        }

        [SecuritySafeCritical]
        internal static TableLayoutControlCollection GetTableControls(TableLayoutPanel panel)
        {
            return panel.Controls;
        }

        [SecuritySafeCritical]
        internal static int AddRowStyle(TableLayoutRowStyleCollection rowStyles, RowStyle rowStyle)
        {
            // Returns the index the collection's Add reports for the new style.
            return rowStyles.Add(rowStyle);
        }

        [SecuritySafeCritical]
        internal static void SetBorderStyle(Panel panel, BorderStyle borderStyle)
        {
            panel.BorderStyle = borderStyle;
        }

        [SecuritySafeCritical]
        internal static void SetSizeMode(PictureBox pictureBox, PictureBoxSizeMode sizeMode)
        {
            pictureBox.SizeMode = sizeMode;
        }

        [SecuritySafeCritical]
        internal static void SetTabIndex(PictureBox pictureBox, int tabIndex)
        {
            pictureBox.TabIndex = tabIndex;
        }

        [SecuritySafeCritical]
        internal static string CombinePath(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        /// <summary>
        /// Path.Combine discards earlier parts when a later one is rooted, so ("a", @"\b", "c")
        /// yields @"\b\c".
        /// </summary>
        [SecuritySafeCritical]
        internal static string CombinePath(string path1, string path2, string path3)
        {
            return Path.Combine(path1, path2, path3);
        }

        /// <summary>
        /// Environment.TickCount counts milliseconds since system start as a signed int and turns
        /// negative after about 24.9 days, so elapsed time is best taken as the difference of two
        /// readings.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        /// <summary>
        /// Application.DoEvents handles queued window messages on the calling thread, so the form's
        /// event handlers can run again before this returns.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ProcessEvents()
        {
            Application.DoEvents();
        }

        [SecuritySafeCritical]
        internal static int ShowTaskDialog(string title, string text, string[] buttons, IWin32Window owner, string detail, string footer, bool option, string caption)
        {
            return beeUI.beeDialogs.ShowTaskDialog(title, text, buttons, owner, detail, footer, option, caption);
        }

        [SecuritySafeCritical]
        internal static object GetSelectedItem(DevComponents.DotNetBar.ComboBoxItem comboBox)
        {
            return comboBox.SelectedItem;
        }

        [SecuritySafeCritical]
        internal static int GetMaximum(DevComponents.DotNetBar.ProgressBarItem progressBar)
        {
            return progressBar.Maximum;
        }

        [SecuritySafeCritical]
        internal static zalneBex.Logger GetLogger()
        {
            return zalneBex.Logger.Iceberg;
        }

        /// <summary>
        /// string.Format throws FormatException when a placeholder index is not below args.Length,
        /// for example "{1}" with one argument.
        /// </summary>
        [SecuritySafeCritical]
        internal static string FormatText(string format, object[] args)
        {
            return string.Format(format, args);
        }
    }
}

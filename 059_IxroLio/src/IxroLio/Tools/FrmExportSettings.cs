/*
 * Modal dialog that gathers a title, subtitle and chart size for an export; the constructor seeds
 * the controls, and callers read the four properties after OK or Cancel closes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace IxroLio.Tools
{
    public partial class FrmExportSettings : DevComponents.DotNetBar.Metro.MetroForm
    {
        public FrmExportSettings(string title = "", string subTitle = "")
        {
            InitializeComponent();

            // The icon is set only when the file exists beside the executable; otherwise the form
            // keeps its default icon.
            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Icon.ico");
            if (File.Exists(icon))
                Icon = new System.Drawing.Icon(icon);

            TitleTextBox.Text = title;
            SubTitleTextBox.Text = subTitle;
            // 800 by 600 replaces the designer value of 1; the inputs' minimum of 1 still applies
            // to user edits.
            chartsWidth.Value = 800;
            chartsHeight.Value = 600;
        }

        public string Title
        { get { return TitleTextBox.Text; } }

        public string SubTitle
        { get { return SubTitleTextBox.Text; } }

        /// <summary>
        /// Each property reads the live control, so it reflects the user's edits.
        /// </summary>
        public int ChartsWidth
        { get { return chartsWidth.Value; } }

        public int ChartsHeight
        { get { return chartsHeight.Value; } }
    }
}

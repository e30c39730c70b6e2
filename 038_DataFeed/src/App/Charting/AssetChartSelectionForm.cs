/*
 * A Metro dialog offering a two-entry choice: on close it stores whether the first entry was
 * selected in the data feed setting ShowSelectionHelp. The constructor builds the chart state,
 * sets the window icon when its file exists, and picks the header image from the current language
 * and a luminance computed from the Metro colour parameters. The static constructor prepares
 * shared resources before the form is first used. The remaining static methods are one-call
 * helpers on framework, grid and editor objects.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using calneVo;

namespace App.Charting
{
    internal sealed partial class AssetChartSelectionForm : MetroForm
    {
        /// <summary>
        /// chartState is created first because the end of this constructor fills its ComboBox.
        /// </summary>
        public AssetChartSelectionForm()
        {
            chartState = new DataFeed.Resources.ChartSources.SingleAsset.SingleAssetChartState();
            InitializeComponent();

            var iconPath = DataFeed.ChartOrderParameters.CombinePaths(
                DataFeed.SecurityTypeConverter.GetBaseDirectory(AppDomain.CurrentDomain, 'ɰ', 'ȥ'),
                DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(0, 1632378514, null, 2),
                DataFeed.OpenInterestExport.ChartDataItem.LookupString(3, 241597972, 21), 501, 'ƚ');

            // The icon is set only when the file exists, so a missing file leaves the default icon
            // instead of making the Icon constructor throw.
            if (File.Exists(iconPath))
            {
                base.Icon = new Icon(iconPath);
            }

            Image image = null;
            int value;
            MetroColorGeneratorParameters colorAppearance = DataFeed.Resources.Images.GetMetroColorParameters(772, 865);
            // The luminance is taken from a palette colour of the current Metro colour parameters;
            // the switch below compares it with 127 to choose one image of each pair.
            value = DataFeed.BookSettingsControl.GetLuminance(DataFeed.OpenInterestDistribution.GetPaletteColor(ref colorAppearance, 726, 'ʯ'), 219, 'Â');
            // Only Italiano has its own pictures; every other language falls back to the default
            // pair.
            switch (DataFeed.MultiLegOrderRequest.GetCurrentLanguage(77, 126))
            {
                case LanguageSettings.Language.Italiano:
                    // For example, a value of 200 selects GetExpiryBitmap, while 127 or 100
                    // selects GetOrderBitmap.
                    image = value > 127 ? DataFeed.Resources.Images.GetExpiryBitmap() : DataFeed.Resources.Images.GetOrderBitmap();
                    break;
                default:
                    image = value > 127 ? DataFeed.Resources.Images.GetDatafeedBitmap() : DataFeed.Resources.Images.GetChartBitmap();
                    break;
            }

            ImgTimeZone.Image = image;

            // Clearing first keeps exactly two entries, and index 0 makes the first entry the
            // starting choice, which FormClosed later saves as ShowSelectionHelp true.
            chartState.ComboBox.Items.Clear();
            chartState.ComboBox.Items.Add(DataFeed.Resources.DataFeed.LocalizedText025());
            chartState.ComboBox.Items.Add(DataFeed.Resources.DataFeed.LocalizedText003());
            chartState.ComboBox.SelectedIndex = 0;

            // Cancel only closes the form, so it stores nothing itself.
            btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        /// <summary>
        /// The runtime runs this once, before the first instance is created or a static member is
        /// used.
        /// </summary>
        [SecuritySafeCritical]
        static AssetChartSelectionForm()
        {
            DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AssetChartSelectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only index 0 yields true; the second entry, or no selection (index -1), yields
            // false.
            beeSettings.DataFeed.ShowSelectionHelp = chartState.ComboBox.SelectedIndex == 0;
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, and only when it was
            // created.
            if (disposing)
            {
                if (chartState.Container != null)
                    chartState.Container.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper from here down makes one call on its first argument and returns that call's
        /// result, if any.
        /// </summary>
        [SecuritySafeCritical]
        internal static int ReadIntFrom<T0>(T0 reader, short key1, int key2) where T0 : BinaryReader
        {
            return reader.ReadInt32();
        }

        [SecuritySafeCritical]
        internal static void SetInputValue<T0>(T0 input, double value, short key1, short key2) where T0 : DoubleInput
        {
            input.Value = value;
        }

        [SecuritySafeCritical]
        internal static bool IsControlDisposed<T0>(T0 control, short key1, short key2) where T0 : Control
        {
            return control.IsDisposed;
        }

        [SecuritySafeCritical]
        internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, short key1, int key2) where T0 : Control
        {
            control.AccessibleRole = role;
        }

        [SecuritySafeCritical]
        internal static void SetAllowEmptyState<T0>(T0 input, bool allow, short key1, int key2) where T0 : NumericInputBase
        {
            input.AllowEmptyState = allow;
        }

        [SecuritySafeCritical]
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, char key2) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }

        [SecuritySafeCritical]
        internal static void SetDateTimeFormat<T0>(T0 input, eDateTimePickerFormat format, int key1, char key2) where T0 : DateTimeInput
        {
            input.Format = format;
        }

        [SecuritySafeCritical]
        internal static void BatchGridUpdate<T0>(T0 panel, int mode, char key) where T0 : GridPanel
        {
            // The two values are XORed and 79 is subtracted: a result of 79 begins a batch update,
            // 80 ends it, and any other value does nothing. Begin and End calls should be paired
            // on the same panel.
            switch ((key ^ mode) - 79)
            {
                case 0:
                    panel.BeginDataUpdate();
                    break;
                case 1:
                    panel.EndDataUpdate();
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static DirectoryInfo CreateDirectoryInfo<T0>(T0 path, char key1, char key2) where T0 : class
        {
            // The path must be a string at run time or the cast throws; CreateDirectory returns
            // the existing directory without error when it is already there.
            return Directory.CreateDirectory((string)(object)path);
        }

        [SecuritySafeCritical]
        internal static DataFeed.BarInterface GetBarAt<T0>(T0 series, int index, char key1, short key2) where T0 : DataFeed.BarSerieInterface
        {
            return series.GetItem(index);
        }

        [SecuritySafeCritical]
        internal static string EscapeRegexText<T0>(T0 text, short key1, char key2) where T0 : class
        {
            // As above, text must be a string at run time; the result escapes regex metacharacters
            // so the text matches literally.
            return Regex.Escape((string)(object)text);
        }

        [SecuritySafeCritical]
        internal static void SetSuppressKeyPress<T0>(T0 args, bool suppress, short key1, int key2) where T0 : KeyEventArgs
        {
            args.SuppressKeyPress = suppress;
        }

        [SecuritySafeCritical]
        internal static Form FindParentForm<T0>(T0 control, int key1, short key2) where T0 : Control
        {
            return control.FindForm();
        }

        [SecuritySafeCritical]
        internal static int GetVisibleRowCount<T0>(T0 panel, short key1, short key2) where T0 : GridPanel
        {
            return panel.VisibleRowCount;
        }

        [SecuritySafeCritical]
        internal static int GetRightEdge<T0>(T0 control, short key1, char key2) where T0 : Control
        {
            return control.Right;
        }

        [SecuritySafeCritical]
        internal static string FormatToString<T0>(ref byte value, T0 format, char key1, int key2) where T0 : class
        {
            // The byte is formatted with the given format string, which must also be a string at
            // run time.
            return value.ToString((string)(object)format);
        }

        [SecuritySafeCritical]
        internal static Task CreateDelayTask(int milliseconds, short key1, short key2)
        {
            // The returned task completes after the given number of milliseconds; nothing waits
            // unless the caller awaits it.
            return Task.Delay(milliseconds);
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct LayoutPosition
        {
            /// <summary>
            /// A null Location means no position is stored.
            /// </summary>
            internal Point? Location;
        }
    }
}

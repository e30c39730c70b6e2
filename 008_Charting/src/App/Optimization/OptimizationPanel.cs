/*
 * A WinForms user control that, when constructed, builds its designer layout, registers a
 * value-changed trigger on valueInput and then recalculates that input's layout every time its
 * value changes. Most of the type is static generic helpers, each wrapping one property read,
 * property write or method call on a control, chart, data-feed series, script or settings object.
 * Every helper except PickFallbackColor acts only when its two key arguments XOR to its own fixed
 * constant; otherwise it returns a fallback value or does nothing. The helpers share no state, and
 * the nested structs only group fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Optimization
{
    internal sealed partial class OptimizationPanel : UserControl
    {
        #region Fields

        #region Private

        /// <summary>
        /// Holds designer-created components so that Dispose can release them; it stays null when
        /// the designer adds none.
        /// </summary>
        private IContainer components;

        #endregion Private

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used, so the call below always happens before any helper runs.
        /// </summary>
        static OptimizationPanel()
        {
            beeChart.beeOptimizationDialogManager.Ⴄ();
        }

        public OptimizationPanel()
        {
            InitializeComponent();

            // Runs after InitializeComponent because valueInput does not exist until the designer
            // code has created it.
            global::Charting.ControllerSelectionForm.SetValueChangedTrigger(valueInput, eTriggerType.ValueChanged, 498, (char)466);

            // Subscribed only after the trigger is set up, so later value changes reach
            // ValueInput_ValueChanged with the trigger already in place.
            valueInput.ValueChanged += ValueInput_ValueChanged;
        }

        #endregion Constructors

        #region Methods

        #region Protected

        /// <summary>
        /// Components are released only on explicit disposal, because during finalization the
        /// managed objects they hold may already be gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected

        #region Private

        /// <summary>
        /// Recalculates the input's layout so that a changed value is reflected in how the control
        /// is drawn.
        /// </summary>
        private void ValueInput_ValueChanged(object sender, EventArgs e)
        {
            PanelStyler.RecalcLayout<VisualControlBase>(valueInput, 'ő', 306);
        }

        #endregion Private

        #region Internal

        /// <summary>
        /// When key ^ check is not 118, this returns true and reports the input as locked without
        /// reading it. For example, key 0 with check 118 passes the test and returns
        /// LockUpdateChecked.
        /// </summary>
        internal static bool IsUpdateLocked<TInput>(TInput input, int key, char check) where TInput : NumericInputBase
        {
            if ((key ^ check) != 118)
            {
                return true;
            }
            return input.LockUpdateChecked;
        }

        /// <summary>
        /// Returns the list's Border style only when key ^ check is 120, and null otherwise.
        /// </summary>
        internal static ElementStyle GetBorderStyle<TList>(TList list, short key, char check) where TList : DevComponents.DotNetBar.Controls.ListViewEx
        {
            if ((check ^ key) != 120)
            {
                return null;
            }
            return list.Border;
        }

        /// <summary>
        /// Returns 2 without adding when the XOR test fails. Otherwise it returns the index that
        /// the collection's Add gives for the new style.
        /// </summary>
        internal static int AddColumnStyle<TStyle, TCollection>(TCollection styles, TStyle style, char key, char check)
            where TStyle : System.Windows.Forms.ColumnStyle
            where TCollection : System.Windows.Forms.TableLayoutColumnStyleCollection
        {
            if ((check ^ key) != 55)
            {
                return 2;
            }
            return styles.Add(style);
        }

        /// <summary>
        /// Picks a color from (check ^ key) minus 94. A result of 94 gives Silver, 95 gives
        /// DarkGray and 96 gives Gray. Any other value, including one below 94 that makes the
        /// difference negative, gives the empty default Color.
        /// </summary>
        internal static Color PickFallbackColor(short key, short check)
        {
            switch ((check ^ key) - 94)
            {
                case 0:
                    return Color.Silver;
                case 1:
                    return Color.DarkGray;
                case 2:
                    return Color.Gray;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Sets the chart's fore color only when check ^ key is 90, and leaves it unchanged
        /// otherwise.
        /// </summary>
        internal static void SetChartForeColor<TChart>(TChart chart, Color color, int key, char check) where TChart : AxSTOCKCHARTXLib.AxStockChartX
        {
            if ((check ^ key) == 90)
            {
                chart.ChartForeColor = color;
            }
        }

        /// <summary>
        /// Returns the series' last item when the XOR test passes, and null otherwise, so callers
        /// must handle null even when the series has items.
        /// </summary>
        internal static DataFeed.BarInterface GetLastBar<TSerie>(TSerie serie, short key, short check) where TSerie : DataFeed.BarSerieInterface
        {
            if ((check ^ key) != 14)
            {
                return null;
            }
            return serie.GetLastItem();
        }

        /// <summary>
        /// Writes Value only when the test passes. The progress bar's own range rules still apply
        /// to the written value.
        /// </summary>
        internal static void SetProgressValue<TBar>(TBar progressBar, int value, int key, int check) where TBar : DevComponents.DotNetBar.Controls.ProgressBarX
        {
            if ((key ^ check) == 9)
            {
                progressBar.Value = value;
            }
        }

        internal static void SetChecked<TItem>(TItem item, bool value, int key, short check) where TItem : System.Windows.Forms.ListViewItem
        {
            if ((key ^ check) == 102)
            {
                item.Checked = value;
            }
        }

        internal static void SetDropDownWidth<TCombo>(TCombo combo, int width, char key, int check) where TCombo : System.Windows.Forms.ComboBox
        {
            if ((key ^ check) == 38)
            {
                combo.DropDownWidth = width;
            }
        }

        internal static string GetExitShortText<TScript>(TScript script, short key, short check) where TScript : beeScripts.StrategyScript
        {
            if ((key ^ check) != 73)
            {
                return null;
            }
            return script.Script3_ExitShort;
        }

        /// <summary>
        /// Computes end minus start, which is negative when end is earlier. When the test fails it
        /// returns a zero TimeSpan, which looks the same as an elapsed time of zero.
        /// </summary>
        internal static TimeSpan GetElapsed(DateTime end, DateTime start, short key, int check)
        {
            if ((check ^ key) != 101)
            {
                return default(TimeSpan);
            }
            return end - start;
        }

        internal static string GetSelectedFolder<TDialog>(TDialog dialog, short key, short check) where TDialog : System.Windows.Forms.CommonDialog
        {
            if ((check ^ key) != 44)
            {
                return null;
            }
            // The cast throws InvalidCastException when the dialog passed in is any CommonDialog
            // other than a FolderBrowserDialog.
            return ((System.Windows.Forms.FolderBrowserDialog)(object)dialog).SelectedPath;
        }

        internal static void SetVisible<TControl>(TControl control, bool visible, char key, short check) where TControl : Control
        {
            if ((key ^ check) == 91)
            {
                control.Visible = visible;
            }
        }

        /// <summary>
        /// seriesName is cast to string, so a non-string reference throws InvalidCastException; a
        /// null reference passes through as null.
        /// </summary>
        internal static void SetSeriesColor<TChart, TName>(TChart chart, TName seriesName, int index, int color, char key, int check)
            where TChart : AxSTOCKCHARTXLib.AxStockChartX
            where TName : class
        {
            if ((check ^ key) == 16)
            {
                chart.SetSeriesCustomColor((string)(object)seriesName, index, color);
            }
        }

        internal static void ShowDropDown<TDropDown>(TDropDown dropDown, Point location, int key, char check) where TDropDown : System.Windows.Forms.ToolStripDropDown
        {
            if ((key ^ check) == 27)
            {
                dropDown.Show(location);
            }
        }

        internal static void SetMaximum<TSlider>(TSlider slider, double maximum, char key, short check) where TSlider : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            if ((key ^ check) == 36)
            {
                slider.Maximum = maximum;
            }
        }

        /// <summary>
        /// As in SetSeriesColor, name must be a string or null, or the cast throws.
        /// </summary>
        internal static void SetName<TSettings, TName>(TSettings settings, TName name, char key, char check)
            where TSettings : beeChart.ChartBacktestSettings
            where TName : class
        {
            if ((key ^ check) == 124)
            {
                settings.Name = (string)(object)name;
            }
        }

        #endregion Internal

        #endregion Methods

        #region Nested Types

        /// <summary>
        /// With automatic layout, the runtime may reorder these fields, so the struct is not
        /// suitable for interop that depends on field order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FormComponents
        {
            internal DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn;
            internal System.Windows.Forms.Timer timer;
            internal System.Windows.Forms.ImageList imageList;
        }

        /// <summary>
        /// Pairs a Guid with a ThreadSafeLong counter; both fields start at their default values
        /// until assigned.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct TokenData
        {
            internal Guid id;
            internal calneVo.ThreadSafeLong counter;
        }

        #endregion Nested Types
    }
}

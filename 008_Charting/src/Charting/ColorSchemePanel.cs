/*
 * A user control that lays out eleven labels and eleven color picker buttons in a two-column table
 * inside a styled panel, with text, names and images loaded from the control's resources. The
 * static helpers each read, assign or call one member on their argument. Most of them ignore their
 * key parameters; ReadBarValue and ReadFontStyleFlag use their two keys to choose what to return.
 */
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using beeChart;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;
using Label = System.Windows.Forms.Label;

namespace Charting
{
    internal sealed class ColorSchemePanel : UserControl
    {
        private Label BackColorLabel;
        private Label VolumeColorLabel;
        private Label ForeColorLabel;
        private Label GridColorLabel;
        private Label CrossHairColorLabel;
        private Label DownColorLabel;
        internal Label LabelSeriesSeven;
        private PanelEx ContentPanel;
        internal ColorPickerButton BackColorPicker;
        internal ColorPickerButton ForeColorPicker;
        internal ColorPickerButton GridColorPicker;
        internal ColorPickerButton AxisColorPicker;
        internal ColorPickerButton TitleColorPicker;
        internal ColorPickerButton LegendColorPicker;
        internal ColorPickerButton VolumeColorPicker;
        internal ColorPickerButton UpColorPicker;
        internal ColorPickerButton DownColorPicker;
        internal ColorPickerButton CrossHairColorPicker;
        internal ColorPickerButton TextColorPicker;
        /// <summary>
        /// Holds the table layout and four of the labels; only its Components container is released
        /// in Dispose.
        /// </summary>
        private beeChart.Resources.chartStrategy.ControlSet controlSet = new beeChart.Resources.chartStrategy.ControlSet();

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static ColorSchemePanel()
        {
            beeOptimizationDialogManager.Initialize();
        }

        public ColorSchemePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose and only if it exists;
        /// the base class then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && controlSet.Components != null)
            {
                controlSet.Components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the table, the panel and this control before the many property
        /// changes, and resumed innermost first at the end. Each label goes in column 1 and its
        /// picker in column 3 of the same row, using rows 1 to 11.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorSchemePanel));
            controlSet.TableLayout = new beeTableLayoutPanel();
            BackColorLabel = new Label();
            controlSet.AxisColorLabel = new Label();
            controlSet.LegendColorLabel = new Label();
            VolumeColorLabel = new Label();
            ForeColorLabel = new Label();
            GridColorLabel = new Label();
            CrossHairColorLabel = new Label();
            controlSet.TitleColorLabel = new Label();
            LabelSeriesSeven = new Label();
            controlSet.UpColorLabel = new Label();
            DownColorLabel = new Label();
            ContentPanel = new PanelEx();
            BackColorPicker = new ColorPickerButton();
            ForeColorPicker = new ColorPickerButton();
            GridColorPicker = new ColorPickerButton();
            AxisColorPicker = new ColorPickerButton();
            TitleColorPicker = new ColorPickerButton();
            LegendColorPicker = new ColorPickerButton();
            VolumeColorPicker = new ColorPickerButton();
            UpColorPicker = new ColorPickerButton();
            DownColorPicker = new ColorPickerButton();
            CrossHairColorPicker = new ColorPickerButton();
            TextColorPicker = new ColorPickerButton();
            controlSet.TableLayout.SuspendLayout();
            ContentPanel.SuspendLayout();
            SuspendLayout();

            controlSet.TableLayout.BackColor = beeChart.Resources.DataManager.GetColor('ʖ', '˷');
            resources.ApplyResources(controlSet.TableLayout, OptimizationPanel.ResolveString(24, 8, 708861191));
            controlSet.TableLayout.Controls.Add(BackColorLabel, 1, 1);
            controlSet.TableLayout.Controls.Add(controlSet.AxisColorLabel, 1, 4);
            controlSet.TableLayout.Controls.Add(controlSet.LegendColorLabel, 1, 6);
            controlSet.TableLayout.Controls.Add(VolumeColorLabel, 1, 7);
            controlSet.TableLayout.Controls.Add(ForeColorLabel, 1, 2);
            controlSet.TableLayout.Controls.Add(GridColorLabel, 1, 3);
            controlSet.TableLayout.Controls.Add(CrossHairColorLabel, 1, 10);
            controlSet.TableLayout.Controls.Add(controlSet.TitleColorLabel, 1, 5);
            controlSet.TableLayout.Controls.Add(LabelSeriesSeven, 1, 11);
            controlSet.TableLayout.Controls.Add(controlSet.UpColorLabel, 1, 8);
            controlSet.TableLayout.Controls.Add(DownColorLabel, 1, 9);
            controlSet.TableLayout.Controls.Add(BackColorPicker, 3, 1);
            controlSet.TableLayout.Controls.Add(ForeColorPicker, 3, 2);
            controlSet.TableLayout.Controls.Add(GridColorPicker, 3, 3);
            controlSet.TableLayout.Controls.Add(AxisColorPicker, 3, 4);
            controlSet.TableLayout.Controls.Add(TitleColorPicker, 3, 5);
            controlSet.TableLayout.Controls.Add(LegendColorPicker, 3, 6);
            controlSet.TableLayout.Controls.Add(VolumeColorPicker, 3, 7);
            controlSet.TableLayout.Controls.Add(UpColorPicker, 3, 8);
            controlSet.TableLayout.Controls.Add(DownColorPicker, 3, 9);
            controlSet.TableLayout.Controls.Add(CrossHairColorPicker, 3, 10);
            controlSet.TableLayout.Controls.Add(TextColorPicker, 3, 11);
            controlSet.TableLayout.Name = OptimizationPanel.ResolveString(17, 1, 708861198);

            resources.ApplyResources(BackColorLabel, beeChart.Resources.chartBacktest.GetString(839122490, 9L, 3));
            BackColorLabel.Name = beeChart.Resources.chartBacktest.GetString(839122490, 12L, 3);

            resources.ApplyResources(controlSet.AxisColorLabel, OptimizationEstimateControl.GetLookupString(636421220, 1, 6, null));
            controlSet.AxisColorLabel.Name = OptimizationEstimateControl.GetLookupString(636421220, 1, 10, null);

            resources.ApplyResources(controlSet.LegendColorLabel, OptimizationEstimateControl.GetLookupString(636421184, 5, 2, null));
            controlSet.LegendColorLabel.Name = OptimizationEstimateControl.GetLookupString(636421185, 4, 15, null);

            resources.ApplyResources(VolumeColorLabel, ControlHelper2.GetString(29, 7, 22, 1631131044));
            VolumeColorLabel.Name = ControlHelper2.GetString(28, 6, 28, 1631131045);

            resources.ApplyResources(ForeColorLabel, beeChart.Resources.ctlSidebarAlerts.GetString(933728812, '\u001D', 22, 1));
            ForeColorLabel.Name = beeChart.Resources.ctlSidebarAlerts.GetString(933728805, 'Ñ', 27, 8);

            resources.ApplyResources(GridColorLabel, beeChart.Resources.chartBacktest.GetString(839122492, 12L, 1));
            GridColorLabel.Name = beeChart.Resources.chartBacktest.GetString(839122495, 11L, 2);

            resources.ApplyResources(CrossHairColorLabel, OptimizationEstimateControl.GetLookupString(636421142, 2, 5, null));
            CrossHairColorLabel.Name = OptimizationEstimateControl.GetLookupString(636421141, 1, 10, null);

            resources.ApplyResources(controlSet.TitleColorLabel, ChartSettingsPanel.LookupString(1142325577, 6, 2));
            controlSet.TitleColorLabel.Name = ChartSettingsPanel.LookupString(1142325580, 11, 7);

            resources.ApplyResources(LabelSeriesSeven, OptimizationEstimateControl.GetLookupString(636421338, 7, 6, null));
            LabelSeriesSeven.Name = OptimizationEstimateControl.GetLookupString(636421336, 5, 0, null);

            resources.ApplyResources(controlSet.UpColorLabel, SelectChartGroupForm.DecodeString(1757356613, typeof(beeChart.ctlChart2.ChartScaleView), 0, null));
            controlSet.UpColorLabel.Name = SelectChartGroupForm.DecodeString(1757356621, typeof(ChartSettingsForm), 8, null);

            resources.ApplyResources(DownColorLabel, ControlHelper2.GetString(12, 1, 10, 1631131046));
            DownColorLabel.Name = ControlHelper2.GetString(29, 5, 30, 1631131042);

            ContentPanel.CanvasColor = beeChart.Resources.chartBacktest.GetColor('̜', '͛');
            ContentPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
            ContentPanel.Controls.Add(controlSet.TableLayout);
            ContentPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(ContentPanel, ControlHelper2.GetString(1, 5, 17, 1631131058));
            ContentPanel.Name = ControlHelper2.GetString(26, 8, 16, 1631131071);
            ContentPanel.Style.Alignment = StringAlignment.Center;
            ContentPanel.Style.BackColor1.ColorSchemePart = (eColorSchemePart)51;
            ContentPanel.Style.BackColor2.ColorSchemePart = (eColorSchemePart)52;
            ContentPanel.Style.Border = eBorderType.SingleLine;
            ContentPanel.Style.BorderColor.ColorSchemePart = (eColorSchemePart)53;
            ContentPanel.Style.ForeColor.ColorSchemePart = (eColorSchemePart)54;
            ContentPanel.Style.GradientAngle = 90;

            BackColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(BackColorPicker, ControlHelper2.GetString(16, 6, 19, 1631130928));
            BackColorPicker.Image = (Image)resources.GetObject(SelectChartGroupForm.DecodeString(1757356765, typeof(beeChart.ctlChart2.ChartScaleView), 3, null));
            BackColorPicker.Name = ControlHelper2.GetString(13, 3, 7, 1631130933);
            BackColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            BackColorPicker.Style = (eDotNetBarStyle)9;

            ForeColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(ForeColorPicker, ChartSettingsPanel.LookupString(1142325575, 13, 8));
            ForeColorPicker.Image = (Image)resources.GetObject(ControlHelper2.GetString(11, 6, 2, 1631130943));
            ForeColorPicker.Name = ChartSettingsPanel.LookupString(1142325575, 14, 8);
            ForeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            ForeColorPicker.Style = (eDotNetBarStyle)9;

            GridColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(GridColorPicker, beeChart.Resources.ctlSidebarAlerts.GetString(933728827, 'N', 5, 4));
            GridColorPicker.Image = (Image)resources.GetObject(ControlHelper2.GetString(18, 0, 31, 1631131050));
            GridColorPicker.Name = beeChart.Resources.ctlSidebarAlerts.GetString(933728830, '²', 23, 1);
            GridColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            GridColorPicker.Style = (eDotNetBarStyle)9;

            AxisColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(AxisColorPicker, OptimizationPanel.ResolveString(19, 3, 708861392));
            AxisColorPicker.Image = (Image)resources.GetObject(SelectChartGroupForm.DecodeString(1757356633, typeof(LicenseHelper.LicenseInfo), 7, null));
            AxisColorPicker.Name = OptimizationPanel.ResolveString(5, 6, 708861397);
            AxisColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            AxisColorPicker.Style = (eDotNetBarStyle)9;

            TitleColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(TitleColorPicker, beeChart.Resources.ctlSidebarAlerts.GetString(933729221, 'J', 19, 1));
            TitleColorPicker.Image = (Image)resources.GetObject(OptimizationPanel.ResolveString(30, 2, 708861041));
            TitleColorPicker.Name = beeChart.Resources.ctlSidebarAlerts.GetString(933729222, 'Ë', 6, 2);
            TitleColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            TitleColorPicker.Style = (eDotNetBarStyle)9;

            LegendColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(LegendColorPicker, ChartSettingsPanel.LookupString(1142325654, 11, 7));
            LegendColorPicker.Image = (Image)resources.GetObject(beeChart.Resources.ctlSidebarAlerts.GetString(933729223, '°', 23, 6));
            LegendColorPicker.Name = ChartSettingsPanel.LookupString(1142325651, 11, 2);
            LegendColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            LegendColorPicker.Style = (eDotNetBarStyle)9;

            VolumeColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(VolumeColorPicker, OptimizationPanel.ResolveString(18, 8, 708861375));
            VolumeColorPicker.Image = (Image)resources.GetObject(ChartSettingsPanel.LookupString(1142325660, 0, 8));
            VolumeColorPicker.Name = OptimizationPanel.ResolveString(23, 1, 708861366);
            VolumeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            VolumeColorPicker.Style = (eDotNetBarStyle)9;

            UpColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(UpColorPicker, beeChart.Resources.chartBacktest.GetString(839122580, 15L, 3));
            UpColorPicker.Image = (Image)resources.GetObject(SelectChartGroupForm.DecodeString(1757356759, typeof(AlertsPanel.ChartAlertContext), 2, null));
            UpColorPicker.Name = beeChart.Resources.chartBacktest.GetString(839122578, 13L, 5);
            UpColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            UpColorPicker.Style = (eDotNetBarStyle)9;

            DownColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(DownColorPicker, ChartSettingsPanel.LookupString(1142325607, 15, 7));
            DownColorPicker.Image = (Image)resources.GetObject(ControlHelper2.GetString(17, 4, 4, 1631130818));
            DownColorPicker.Name = ChartSettingsPanel.LookupString(1142325605, 12, 5);
            DownColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            DownColorPicker.Style = (eDotNetBarStyle)9;

            CrossHairColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(CrossHairColorPicker, ControlHelper2.GetString(12, 6, 24, 1631130969));
            CrossHairColorPicker.Image = (Image)resources.GetObject(OptimizationEstimateControl.GetLookupString(636421342, 6, 0, null));
            CrossHairColorPicker.Name = ControlHelper2.GetString(22, 5, 3, 1631130970);
            CrossHairColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            CrossHairColorPicker.Style = (eDotNetBarStyle)9;

            TextColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(TextColorPicker, beeChart.Resources.chartBacktest.GetString(839122624, 4L, 2));
            TextColorPicker.Image = (Image)resources.GetObject(beeChart.Resources.chartBacktest.GetString(839122790, 4L, 7));
            TextColorPicker.Name = beeChart.Resources.chartBacktest.GetString(839122625, 6L, 3);
            TextColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            TextColorPicker.Style = (eDotNetBarStyle)9;

            resources.ApplyResources(this, beeChart.Resources.chartBacktest.GetString(839122670, 7L, 0));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ContentPanel);
            DoubleBuffered = true;
            Name = OptimizationEstimateControl.GetLookupString(636421357, 0, 14, null);
            controlSet.TableLayout.ResumeLayout(false);
            ContentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Returns the style's ForeColor; both keys are ignored.
        /// </summary>
        [SecuritySafeCritical]
        internal static ColorEx ReadForeColor<T0>(T0 style, char key1, short key2)
            where T0 : ItemStyle
        {
            return style.ForeColor;
        }

        [SecuritySafeCritical]
        internal static double ReadBarValue<T0>(T0 bar, char key1, char key2)
            where T0 : BarInterface
        {
            // The XOR of the keys picks the value: 106 gives High, 107 gives Volume, and any other
            // result gives a fixed constant. For example, key1 'j' (106) with key2 '\0' gives 0,
            // so High.
            switch ((key1 ^ key2) - 106)
            {
                case 0:
                    return bar.High;
                case 1:
                    return bar.Volume;
                default:
                    return 0.12461811290849954;
            }
        }

        /// <summary>
        /// Makes the tab current on the control; keys are ignored.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SelectTab<T0, T1>(T1 tabControl, T0 tab, int key1, char key2)
            where T0 : SuperTabItem
            where T1 : SuperTabControl
        {
            tabControl.SelectedTab = tab;
        }

        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 item, bool isChecked, int key1, short key2)
            where T0 : ListViewItem
        {
            item.Checked = isChecked;
        }

        [SecuritySafeCritical]
        internal static string ReadSymbolKey<T0>(T0 source, int key1, char key2)
            where T0 : IChartSource
        {
            return source.GetChartSymbolKey();
        }

        /// <summary>
        /// Closes the form; keys are ignored.
        /// </summary>
        [SecuritySafeCritical]
        internal static void CloseForm<T0>(T0 form, int key1, int key2)
            where T0 : Form
        {
            form.Close();
        }

        /// <summary>
        /// Assigns the selection to the template; keys are ignored.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetSelection<T0, T1>(T1 template, T0 selection, short key1, short key2)
            where T0 : ChartSelection
            where T1 : ChartTemplate
        {
            template.Selection = selection;
        }

        [SecuritySafeCritical]
        internal static bool ReadFontStyleFlag<T0, T1>(T1 chart, T0 itemName, int key1, char key2)
            where T0 : class
            where T1 : AxStockChartX
        {
            // The XOR of the keys minus 35 picks the flag: 0 reads italic, 1 reads underline, and
            // anything else returns true. itemName must be a string or null, or the cast throws.
            switch ((key2 ^ key1) - 35)
            {
                case 0:
                    return chart.GetItemFontItalic((string)(object)itemName);
                case 1:
                    return chart.GetItemFontUnderline((string)(object)itemName);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Passes the two coordinates and the index to the chart in the same order.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetCrossHair<T0>(T0 chart, double first, double second, int index, char key1, char key2)
            where T0 : AxStockChartX
        {
            chart.SetCrossHairPoint(first, second, index);
        }

        [SecuritySafeCritical]
        internal static void AttachValueChanged<T0, T1>(T0 slider, T1 handler, int key1, char key2)
            where T0 : NRangeSlider
        {
            // handler must be a RangeSliderEventHandler, or the cast throws before it is
            // subscribed.
            slider.ValueChanged += (RangeSliderEventHandler)(object)handler;
        }
    }
}

/*
 * A WinForms user control that shows the open-interest colors of a PayoffChartTemplate in six
 * color-picker buttons and writes the chosen colors back to it. DisplaySettings copies template
 * values into the pickers, and ApplySettings copies the pickers back into the template in the same
 * order. Three colors pass through static helpers that take key pairs, and the other three are
 * read and written directly as template properties. The rest of the class is a set of static
 * helpers. Each one reads or sets a single member only when the XOR of its two keys matches a
 * fixed constant, and otherwise returns a default or fallback value. A nested ControlBundle class
 * only groups control references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Tools;
using IxroLio.UI;
using Support;

namespace IxroLio.Payoff.Forms
{
    public class ctlPayoffTemplateOpenInterest : UserControl, IPayoffSettingsView
    {
        /// <summary>
        /// Created by the designer pattern and released in Dispose, but only when disposing is true
        /// and the container was assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Lays out a 6-row grid with labels in column 2 and the matching color pickers in column
        /// 3, one row per color.
        /// </summary>
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblColor3;
        private System.Windows.Forms.Label lblPutSecondaryColor;
        private DevComponents.DotNetBar.ColorPickerButton cpbColor1;
        private DevComponents.DotNetBar.ColorPickerButton cpbColor2;
        private DevComponents.DotNetBar.ColorPickerButton cpbColor3;
        private DevComponents.DotNetBar.ColorPickerButton cpbPutSecondaryColor;
        private System.Windows.Forms.Label lblUnderlyingLast;
        private System.Windows.Forms.Label lblUnderlyingNetPrice;
        private DevComponents.DotNetBar.ColorPickerButton cpbUnderlyingLast;
        private DevComponents.DotNetBar.ColorPickerButton cpbUnderlyingNetPrice;

        /// <summary>
        /// The static constructor runs once, before the first instance is built. This makes sure
        /// the resource resolver is set up before any InitializeComponent call looks up resources.
        /// </summary>
        static ctlPayoffTemplateOpenInterest()
        {
            PayoffSettingsControl.EnsureResourceResolver();
        }

        public ctlPayoffTemplateOpenInterest()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing when strategy or template is null, so the pickers keep whatever colors they
        /// last showed.
        /// </summary>
        public void DisplaySettings(StrategyContext strategy, PayoffChartTemplate template, PortfolioViewHistoryDataSettings history)
        {
            if (strategy == null || template == null) return;

            // The first three colors are read through helpers that take key pairs. Which template
            // member each helper returns is decided inside that helper.
            this.cpbColor1.SelectedColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 158, 151);
            this.cpbColor2.SelectedColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 1008, 1019);
            this.cpbColor3.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, '\u0354', '\u0349');

            // The remaining colors map one-to-one onto template properties.
            this.cpbPutSecondaryColor.SelectedColor = template.OpenInterestPutSecondaryColor;
            this.cpbUnderlyingLast.SelectedColor = template.OpenInterestUnderlyingLast;

            this.cpbUnderlyingNetPrice.SelectedColor = template.OpenInterestUnderlyingNetPrice;
        }

        /// <summary>
        /// Returns false without touching the template if strategy or template is null, after
        /// writing a log entry. Otherwise it copies all six picker colors and returns true. The
        /// colors themselves are never validated.
        /// </summary>
        public bool ApplySettings(StrategyContext strategy, PayoffChartTemplate template, PortfolioViewHistoryDataSettings history)
        {
            if (strategy == null || template == null)
            {
                IxroLio.Payoff.Resources.ctlXHistoryRiskReward.WriteLog<object, zalneBex.Logger>(
                    IxroLio.Payoff.Controls.ctlChartsCompound.GetLogger(197, '\u00AA'),
                    IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 9L, 925477065),
                    '\u00CF', 174);
                return false;
            }

            // Each helper stores the picker color into the template member selected by its key
            // pair. This mirrors the three reads in DisplaySettings.
            PayoffColorSettingsPanel.ApplyChartColors<PayoffChartTemplate>(template, this.cpbColor1.SelectedColor, '\u00D5', 191);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyChartColors<PayoffChartTemplate>(template, this.cpbColor2.SelectedColor, '\u011D', 326);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyChartColors<PayoffChartTemplate>(template, this.cpbColor3.SelectedColor, '\u03F8', 932);

            // Direct property writes, matching the direct reads in DisplaySettings.
            template.OpenInterestPutSecondaryColor = this.cpbPutSecondaryColor.SelectedColor;
            template.OpenInterestUnderlyingLast = this.cpbUnderlyingLast.SelectedColor;

            template.OpenInterestUnderlyingNetPrice = this.cpbUnderlyingNetPrice.SelectedColor;

            return true;
        }

        /// <summary>
        /// Layout is suspended while controls are created, placed and given resources by name. It
        /// is resumed only at the end, so the grid is laid out once with every cell filled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlPayoffTemplateOpenInterest));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblColor3 = new System.Windows.Forms.Label();
            this.lblPutSecondaryColor = new System.Windows.Forms.Label();
            this.cpbColor1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbColor2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbColor3 = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbPutSecondaryColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblUnderlyingLast = new System.Windows.Forms.Label();
            this.lblUnderlyingNetPrice = new System.Windows.Forms.Label();
            this.cpbUnderlyingLast = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbUnderlyingNetPrice = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 6L, 925477694));
            this.tableLayoutPanel.Controls.Add(this.lblColor1, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.lblColor2, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.lblColor3, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.lblPutSecondaryColor, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.cpbColor1, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.cpbColor2, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.cpbColor3, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.cpbPutSecondaryColor, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.lblUnderlyingLast, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.lblUnderlyingNetPrice, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.cpbUnderlyingLast, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.cpbUnderlyingNetPrice, 3, 6);
            this.tableLayoutPanel.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 12L, 925477681);
            // 
            // lblColor1
            // 
            resources.ApplyResources(this.lblColor1, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(15, 1, 1851093183));
            this.lblColor1.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 6, 1851093176);
            // 
            // lblColor2
            // 
            resources.ApplyResources(this.lblColor2, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 0L, 925477695));
            this.lblColor2.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 7L, 925477685);
            // 
            // lblColor3
            // 
            resources.ApplyResources(this.lblColor3, frmComparisonPayoffSettings.DecodeString(null, 1854200702, 4));
            this.lblColor3.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200700, 6);
            // 
            // lblPutSecondaryColor
            // 
            resources.ApplyResources(this.lblPutSecondaryColor, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 12L, 925477789));
            this.lblPutSecondaryColor.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 5L, 925477779);
            // 
            // cpbColor1
            // 
            this.cpbColor1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cpbColor1, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 12L, 925477670));
            this.cpbColor1.Image = (System.Drawing.Image)resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200058, 3));
            this.cpbColor1.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 14L, 925477666);
            this.cpbColor1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbColor1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // 
            // cpbColor2
            // 
            this.cpbColor2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cpbColor2, frmComparisonPayoffSettings.DecodeString(null, 1854200694, 0));
            this.cpbColor2.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 15L, 925476723));
            this.cpbColor2.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200689, 7);
            this.cpbColor2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbColor2.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // 
            // cpbColor3
            // 
            this.cpbColor3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cpbColor3, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 14L, 925477684));
            this.cpbColor3.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 0, 1851093505));
            this.cpbColor3.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 2L, 925477686);
            this.cpbColor3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbColor3.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // 
            // cpbPutSecondaryColor
            // 
            this.cpbPutSecondaryColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cpbPutSecondaryColor, frmComparisonPayoffSettings.DecodeString(null, 1854200696, 6));
            this.cpbPutSecondaryColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(11, 4, 1851093994));
            this.cpbPutSecondaryColor.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200700, 2);
            this.cpbPutSecondaryColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbPutSecondaryColor.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // 
            // lblUnderlyingLast
            // 
            resources.ApplyResources(this.lblUnderlyingLast, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 1, 7L, 925477378));
            this.lblUnderlyingLast.Name = IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 14L, 925477381);
            // 
            // lblUnderlyingNetPrice
            // 
            resources.ApplyResources(this.lblUnderlyingNetPrice, frmComparisonPayoffSettings.DecodeString(null, 1854200827, 1));
            this.lblUnderlyingNetPrice.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200825, 3);
            // 
            // cpbUnderlyingLast
            // 
            this.cpbUnderlyingLast.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbUnderlyingLast.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            resources.ApplyResources(this.cpbUnderlyingLast, frmComparisonPayoffSettings.DecodeString(null, 1854200826, 5));
            this.cpbUnderlyingLast.Image = (System.Drawing.Image)resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200035, 0));
            this.cpbUnderlyingLast.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200824, 7);
            this.cpbUnderlyingLast.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbUnderlyingLast.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // 
            // cpbUnderlyingNetPrice
            // 
            this.cpbUnderlyingNetPrice.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbUnderlyingNetPrice.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            resources.ApplyResources(this.cpbUnderlyingNetPrice, frmComparisonPayoffSettings.DecodeString(null, 1854200802, 6));
            this.cpbUnderlyingNetPrice.Image = (System.Drawing.Image)resources.GetObject(frmComparisonPayoffSettings.DecodeString(null, 1854200809, 0));
            this.cpbUnderlyingNetPrice.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200800, 4);
            this.cpbUnderlyingNetPrice.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbUnderlyingNetPrice.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // 
            // ctlPayoffTemplateOpenInterest
            // 
            resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 3, 1851094020));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(4, 8, 1851093507);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Chooses an action from keyA XOR keyB minus 16. For example, with keyA 20 and keyB 4,
        /// 20^4 is 16, so the result is 0 and Calculate runs. With keyB 5 the result is 1 and
        /// Dispose runs. Any other result does nothing.
        /// </summary>
        internal static void CalculateAndRelease<T0>(T0 calculator, short keyA, short keyB) where T0 : TriggerLevelsCalculator
        {
            switch ((keyA ^ keyB) - 16)
            {
                case 0:
                    calculator.Calculate();
                    break;
                case 1:
                    calculator.Dispose();
                    break;
            }
        }

        /// <summary>
        /// The parameters are passed by ref but never changed. An XOR result of 108 returns
        /// CanvasColor, 109 returns BaseColor, and anything else returns an empty Color.
        /// </summary>
        internal static Color ResolveMetroColor(ref MetroColorGeneratorParameters parameters, char keyA, int keyB)
        {
            switch ((keyA ^ keyB) - 108)
            {
                case 0:
                    return parameters.CanvasColor;
                case 1:
                    return parameters.BaseColor;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Returns null when the keys don't match, so callers must check the result before using
        /// it.
        /// </summary>
        internal static SeriesCollection GetChartSeries<T0>(T0 chart, int keyA, int keyB) where T0 : Chart
        {
            if ((keyA ^ keyB) - 5 == 0)
            {
                return chart.Series;
            }
            return null;
        }

        /// <summary>
        /// Stops the history context only when the XOR of the keys is exactly 109. Otherwise the
        /// call is silently ignored.
        /// </summary>
        internal static void StopHistoryContext(Guid contextId, char keyA, int keyB)
        {
            if ((keyB ^ keyA) - 109 == 0)
            {
                HistoryContextManager.Stop(contextId);
            }
        }

        /// <summary>
        /// A result of 0 reports IsDisposed and results of 1 or 2 report Disposing. Any other
        /// result reports false, as if the control were still alive.
        /// </summary>
        internal static bool IsControlDisposed<T0>(T0 control, int keyA, char keyB) where T0 : Control
        {
            switch ((keyB ^ keyA) - 48)
            {
                case 0:
                    return control.IsDisposed;
                case 1:
                case 2:
                    return control.Disposing;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A key mismatch yields a fixed nonzero fallback constant, not zero. Callers cannot tell
        /// it apart from a real template value.
        /// </summary>
        internal static double GetStandardDeviations<T0>(T0 template, int keyA, int keyB) where T0 : PayoffChartTemplate
        {
            if ((keyA ^ keyB) - 35 == 0)
            {
                return template.StandardDeviations;
            }
            return 0.4369261323436317;
        }

        /// <summary>
        /// A key mismatch returns default(DateTime), that is DateTime.MinValue.
        /// </summary>
        internal static DateTime GetBarDate<T0>(T0 bar, char keyA, int keyB) where T0 : BarInterface
        {
            if ((keyB ^ keyA) - 60 == 0)
            {
                return bar.Date;
            }
            return default(DateTime);
        }

        /// <summary>
        /// A key mismatch returns a fixed fallback width, not the position's width.
        /// </summary>
        internal static float GetElementWidth<T0>(T0 position, char keyA, int keyB) where T0 : ElementPosition
        {
            if ((keyA ^ keyB) - 90 == 0)
            {
                return position.Width;
            }
            return 0.59615386f;
        }

        /// <summary>
        /// When the keys match, -5 becomes 5. Otherwise the value is returned unchanged, sign
        /// included.
        /// </summary>
        internal static int GetAbsoluteValue(int value, char keyA, char keyB)
        {
            if ((keyA ^ keyB) - 33 == 0)
            {
                return Math.Abs(value);
            }
            return value;
        }

        /// <summary>
        /// Returns the series found by the hit test, or null on a key mismatch.
        /// </summary>
        internal static Series GetHitTestSeries<T0>(T0 result, int keyA, int keyB) where T0 : HitTestResult
        {
            if ((keyB ^ keyA) - 127 == 0)
            {
                return result.Series;
            }
            return null;
        }

        /// <summary>
        /// The chart border width is assigned only when the keys match.
        /// </summary>
        internal static void SetChartBorderWidth<T0>(T0 chart, int width, int keyA, int keyB) where T0 : Chart
        {
            if ((keyA ^ keyB) - 27 == 0)
            {
                chart.BorderlineWidth = width;
            }
        }

        /// <summary>
        /// The menu is attached only when the keys match, so a mismatch leaves the control's
        /// existing ContextMenuStrip in place.
        /// </summary>
        internal static void SetContextMenuStrip<T0, T1>(T1 control, T0 menu, int keyA, int keyB) where T0 : ContextMenuStrip where T1 : Control
        {
            if ((keyA ^ keyB) - 56 == 0)
            {
                control.ContextMenuStrip = menu;
            }
        }

        /// <summary>
        /// When the keys match, the result of Set is passed through. On a mismatch the flag is left
        /// alone and true is returned.
        /// </summary>
        internal static bool SetThreadSafeBool<T0>(T0 flag, bool value, short keyA, char keyB) where T0 : ThreadSafeBool
        {
            if ((keyB ^ keyA) - 39 == 0)
            {
                return flag.Set(value);
            }
            return true;
        }

        /// <summary>
        /// A key mismatch returns the default InfoBarData value.
        /// </summary>
        internal static PayoffChartTemplate.InfoBarData GetInfoBarData<T0>(T0 template, char keyA, short keyB) where T0 : PayoffChartTemplate
        {
            if ((keyA ^ keyB) - 9 == 0)
            {
                return template.InfoBarDataSelection;
            }
            return default(PayoffChartTemplate.InfoBarData);
        }

        /// <summary>
        /// Sets the title's visibility only when the keys match.
        /// </summary>
        internal static void SetTitleVisible<T0>(T0 title, bool visible, int keyA, int keyB) where T0 : Title
        {
            if ((keyB ^ keyA) - 11 == 0)
            {
                title.Visible = visible;
            }
        }

        /// <summary>
        /// A key mismatch returns an empty Color instead of the security's LegColor.
        /// </summary>
        internal static Color GetLegColor<T0>(T0 security, short keyA, int keyB) where T0 : Security
        {
            if ((keyA ^ keyB) - 55 == 0)
            {
                return security.LegColor;
            }
            return default(Color);
        }

        /// <summary>
        /// Sets the marker border width only when the keys match.
        /// </summary>
        internal static void SetMarkerBorderWidth<T0>(T0 properties, int width, short keyA, int keyB) where T0 : DataPointCustomProperties
        {
            if ((keyB ^ keyA) - 48 == 0)
            {
                properties.MarkerBorderWidth = width;
            }
        }

        /// <summary>
        /// A result of 0 returns the portfolio Name, and 1 returns CorrelationMainUnderlying cast
        /// through object to string. Any other result returns null.
        /// </summary>
        internal static string GetPortfolioName<T0>(T0 portfolio, int keyA, int keyB) where T0 : PortfolioData
        {
            switch ((keyA ^ keyB) - 75)
            {
                case 0:
                    return portfolio.Name;
                case 1:
                    return (string)(object)portfolio.CorrelationMainUnderlying;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Assigns the strategy to the part only when the keys match.
        /// </summary>
        internal static void SetPartStrategy<T0, T1>(T0 part, T1 strategy, int keyA, char keyB) where T0 : AbstractPartControl where T1 : StrategyContext
        {
            if ((keyB ^ keyA) - 10 == 0)
            {
                part.Strategy = strategy;
            }
        }

        /// <summary>
        /// Disposes the component only when the keys match. Otherwise ownership stays with the
        /// caller.
        /// </summary>
        internal static void DisposeComponent<T0>(T0 component, int keyA, int keyB) where T0 : Component
        {
            if ((keyA ^ keyB) - 22 == 0)
            {
                component.Dispose();
            }
        }

        /// <summary>
        /// Sets the tab style only when the keys match.
        /// </summary>
        internal static void SetSuperTabStyle<T0>(T0 tabControl, eSuperTabStyle style, char keyA, short keyB) where T0 : SuperTabControl
        {
            if ((keyB ^ keyA) - 62 == 0)
            {
                tabControl.TabStyle = style;
            }
        }

        /// <summary>
        /// Attaches the control to the tab item only when the keys match.
        /// </summary>
        internal static void SetAttachedControl<T0, T1>(T0 tabItem, T1 control, short keyA, int keyB) where T0 : SuperTabItem where T1 : Control
        {
            if ((keyB ^ keyA) - 116 == 0)
            {
                tabItem.AttachedControl = control;
            }
        }

        /// <summary>
        /// Sets the corner type only when the keys match.
        /// </summary>
        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, char keyA, int keyB) where T0 : ElementStyle
        {
            if ((keyA ^ keyB) - 25 == 0)
            {
                style.CornerType = cornerType;
            }
        }

        /// <summary>
        /// The name is cast through object to string before lookup. A key mismatch returns null
        /// instead of a resource.
        /// </summary>
        internal static object GetResourceObject<T0, T1>(T1 resourceManager, T0 name, int keyA, int keyB) where T0 : class where T1 : ResourceManager
        {
            if ((keyA ^ keyB) - 77 == 0)
            {
                return resourceManager.GetObject((string)(object)name);
            }
            return null;
        }

        /// <summary>
        /// Sets the combo box drop-down style only when the keys match.
        /// </summary>
        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, short keyA, char keyB) where T0 : ComboBox
        {
            if ((keyB ^ keyA) - 106 == 0)
            {
                comboBox.DropDownStyle = style;
            }
        }

        /// <summary>
        /// A plain holder for related controls with no behavior of its own. Its empty constructor
        /// leaves every field null.
        /// </summary>
        internal sealed class ControlBundle
        {
            internal List<CheckBoxX> CheckBoxes;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label HeaderLabel;
            internal System.Windows.Forms.Panel LeftPanel;
            internal System.Windows.Forms.Panel RightPanel;
            internal System.Windows.Forms.Label ValueLabel;

            internal ControlBundle()
            {
            }
        }
    }
}

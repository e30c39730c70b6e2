/*
 * Builds the control's full visual tree in one pass: a dark chart with two side-by-side plot
 * areas, a top legend, a bottom title and eight series, plus a context menu, a tooltip, a save
 * dialog and a range slider, all placed in a panel that is added to the control. Objects are
 * created first, then chart initialization and layout are suspended while properties are set and
 * events wired, and both are resumed at the end in reverse order. Many properties come from the
 * control's resource file through ApplyResources, keyed by names such as "chart", "ctx" and
 * "$this". Shared objects are stored on chartState, the rest in fields of this class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio;
using Nevron.UI.WinForm.Controls;
using calneVo;
using elbeRen;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Forms.Portfolio;
using System.ComponentModel;

namespace IxroLio.UI.Controls {
    public partial class ctlStrategyGreeksChart : AbstractPartControl {
 

        /// <summary>
        /// Creates every child from scratch and adds the panel to Controls, so it is meant to run
        /// once per instance; a second call would build and add another chart and panel alongside
        /// the first.
        /// </summary>
        private void InitializeChart() {
            // The container owns the context menu and the tooltip passed it below, so disposing it
            // also disposes them.
            chartState.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea7 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine7 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine10 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea14 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine15 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend11 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series17 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series18 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            // Reads resources stored for this control type; each ApplyResources call below copies
            // the properties saved under its key onto the given object.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStrategyGreeksChart));
            GreeksChart = new Chart();
            chartState.ctx = new ContextMenuStrip(chartState.components);
            chartState.titleContextMenuItem = new ToolStripMenuItem();
            ShowAllMenuItem = new ToolStripSeparator();
            chartState.settingsContextMenuItem = new ToolStripMenuItem();
            contextMenuItem = new ToolStripMenuItem();
            ChartToolTip = new ToolTip(chartState.components);
            saveFileDialog = new SaveFileDialog();
            chartState.rangeSlider1 = new NHRangeSlider();
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)GreeksChart).BeginInit();
            // Together with BeginInit on the chart, this defers layout of the menu, the panel and
            // the control itself until all properties are set, so intermediate states are never
            // laid out.
            chartState.ctx.SuspendLayout();
            panelEx1.SuspendLayout();
            SuspendLayout();
            // 
            // GreeksChart
            // 
            GreeksChart.BackColor = Color.FromArgb(40, 40, 40);
            // The background fades from RGB 40,40,40 at the top to 26,26,26 at the bottom.
            GreeksChart.BackGradientStyle = GradientStyle.TopBottom;
            GreeksChart.BackSecondaryColor = Color.FromArgb(26, 26, 26);
            // The left area aligns its plot position with the area named "Main", and "Main" aligns
            // back with this one, so the two plots, placed side by side, keep matching top and
            // bottom edges. Both areas are added to ChartAreas before the chart renders, so the
            // name lookups succeed.
            chartArea7.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            chartArea7.AlignmentStyle = AreaAlignmentStyles.PlotPosition;
            chartArea7.AlignWithChartArea = "Main";
            // With auto-fit off, axis labels keep the fixed 9 pt font instead of being shrunk or
            // wrapped by the chart.
            chartArea7.AxisX.IsLabelAutoFit = false;
            chartArea7.AxisX.LabelStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea7.AxisX.LabelStyle.ForeColor = Color.White;
            chartArea7.AxisX.LabelStyle.TruncatedLabels = true;
            chartArea7.AxisX.LineColor = Color.DimGray;
            chartArea7.AxisX.MajorGrid.LineColor = Color.DimGray;
            chartArea7.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea7.AxisX.MajorTickMark.LineColor = Color.DimGray;
            chartArea7.AxisX.TitleFont = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea7.AxisX.TitleForeColor = Color.White;
            chartArea7.AxisX.IsLabelAutoFit = false;
            chartArea7.AxisX.LabelStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea7.AxisX.LabelStyle.ForeColor = Color.White;
            chartArea7.AxisX.LineColor = Color.DimGray;
            chartArea7.AxisX.MajorGrid.LineColor = Color.DimGray;
            chartArea7.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea7.AxisX.MajorTickMark.LineColor = Color.DimGray;
            // A strip line with no width draws a single line in its border colour at its offset,
            // here the default of zero, so this marks zero on the X axis; the Y-axis strip lines
            // of both areas mark zero on the value axis the same way.
            stripLine7.BackColor = Color.DimGray;
            stripLine7.BorderColor = Color.DimGray;
            chartArea7.AxisX.StripLines.Add(stripLine7);
            chartArea7.AxisY.IsLabelAutoFit = false;
            chartArea7.AxisY.LabelStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea7.AxisY.LabelStyle.ForeColor = Color.White;
            chartArea7.AxisY.LineColor = Color.DimGray;
            chartArea7.AxisY.MajorGrid.LineColor = Color.DimGray;
            chartArea7.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea7.AxisY.MajorTickMark.LineColor = Color.DimGray;
            stripLine10.BackColor = Color.DimGray;
            stripLine10.BorderColor = Color.DimGray;
            chartArea7.AxisY.StripLines.Add(stripLine10);
            chartArea7.BackColor = Color.Transparent;
            chartArea7.BackGradientStyle = GradientStyle.TopBottom;
            chartArea7.BackSecondaryColor = Color.Transparent;
            // This name is the alignment target of the "Main" area; renaming it means updating
            // that reference too.
            chartArea7.Name = "theoreticaldataChartArea";
            // Positions are percentages of the chart's size. With Auto off the left area spans X 3
            // to 74 (3 + 71) and Y 11 to 97 (11 + 86); the "Main" area spans X 77 to 97 (77 + 20)
            // over the same height, leaving the top 11 percent for the legend and the bottom strip
            // for the title.
            chartArea7.Position.Auto = false;
            chartArea7.Position.Height = 86F;
            chartArea7.Position.Width = 71F;
            chartArea7.Position.X = 3F;
            chartArea7.Position.Y = 11F;
            chartArea14.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            chartArea14.AlignmentStyle = AreaAlignmentStyles.PlotPosition;
            chartArea14.AlignWithChartArea = "theoreticaldataChartArea";
            chartArea14.AxisX.IsLabelAutoFit = false;
            // Only this area's X-axis labels use a bold font; all other axis labels are regular.
            chartArea14.AxisX.LabelStyle.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea14.AxisX.LabelStyle.ForeColor = Color.White;
            chartArea14.AxisX.LineColor = Color.DimGray;
            chartArea14.AxisX.MajorGrid.LineColor = Color.DimGray;
            chartArea14.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea14.AxisX.MajorTickMark.LineColor = Color.DimGray;
            chartArea14.AxisY.IsLabelAutoFit = false;
            chartArea14.AxisY.LabelStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea14.AxisY.LabelStyle.ForeColor = Color.White;
            chartArea14.AxisY.LineColor = Color.DimGray;
            chartArea14.AxisY.MajorGrid.LineColor = Color.DimGray;
            chartArea14.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea14.AxisY.MajorTickMark.LineColor = Color.DimGray;
            // The "Main" area gets a zero line on Y only; its X axis has no strip line.
            stripLine15.BackColor = Color.DimGray;
            stripLine15.BorderColor = Color.DimGray;
            chartArea14.AxisY.StripLines.Add(stripLine15);
            chartArea14.BackColor = Color.Transparent;
            chartArea14.BackGradientStyle = GradientStyle.TopBottom;
            chartArea14.BackSecondaryColor = Color.Transparent;
            // Every series below and the left area's alignment refer to this name, so they must
            // all change together.
            chartArea14.Name = "Main";
            chartArea14.Position.Auto = false;
            chartArea14.Position.Height = 86F;
            chartArea14.Position.Width = 20F;
            chartArea14.Position.X = 77F;
            chartArea14.Position.Y = 11F;
            GreeksChart.ChartAreas.Add(chartArea7);
            GreeksChart.ChartAreas.Add(chartArea14);
            // Right-clicking anywhere on the chart opens this menu.
            GreeksChart.ContextMenuStrip = chartState.ctx;
            resources.ApplyResources(GreeksChart, "chart");
            // Docked at the top and centered; its name "Legend1" is the value every series sets as
            // its Legend.
            legend11.Alignment = StringAlignment.Center;
            legend11.BackColor = Color.Transparent;
            legend11.Docking = Docking.Top;
            legend11.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            legend11.ForeColor = Color.White;
            legend11.IsTextAutoFit = false;
            legend11.Name = "Legend1";
            GreeksChart.Legends.Add(legend11);
            // The chart's Name differs from its field name, so anything that finds the control by
            // Name must use this string.
            GreeksChart.Name = "history data graph";
            // All eight series are placed in "Main" and form four colour pairs: series1 and
            // series2 pale green, series5 and series6 sky blue, series9 and series10 blue-violet,
            // series17 and series18 yellow. The fill alpha of 196 out of 255 leaves each fill
            // about 23 percent transparent.
            series1.BorderColor = Color.PaleGreen;
            series1.ChartArea = "Main";
            series1.Color = Color.FromArgb(196, 152, 251, 152);
            series1.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            // Each point shows its value as a label rotated -90 degrees, formatted N2, so 1234.5
            // is shown as 1,234.50 in a culture that uses those separators.
            series1.IsValueShownAsLabel = true;
            series1.LabelAngle = -90;
            series1.LabelForeColor = Color.White;
            series1.LabelFormat = "N2";
            series1.Legend = "Legend1";
            // With no LegendText set, the legend shows this Name as the entry text.
            series1.Name = "theta+";
            series5.BorderColor = Color.LightSkyBlue;
            series5.ChartArea = "Main";
            series5.Color = Color.FromArgb(196, 135, 206, 250);
            series5.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series5.IsValueShownAsLabel = true;
            series5.LabelAngle = -90;
            series5.LabelForeColor = Color.White;
            series5.LabelFormat = "N2";
            series5.Legend = "Legend1";
            series5.Name = "gammaDollars";
            series9.BorderColor = Color.FromArgb(152, 152, 251);
            series9.ChartArea = "Main";
            series9.Color = Color.FromArgb(196, 152, 152, 251);
            series9.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series9.IsValueShownAsLabel = true;
            series9.LabelAngle = -90;
            series9.LabelForeColor = Color.White;
            series9.LabelFormat = "N2";
            series9.Legend = "Legend1";
            series9.Name = "90d_GammaDollars";
            series17.BorderColor = Color.FromArgb(251, 251, 152);
            series17.ChartArea = "Main";
            series17.Color = Color.FromArgb(196, 251, 251, 152);
            // Disabled series are neither drawn nor listed in the legend until Enabled is set to
            // true; its partner series18 starts disabled as well.
            series17.Enabled = false;
            series17.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series17.IsValueShownAsLabel = true;
            series17.LabelAngle = -90;
            series17.LabelForeColor = Color.White;
            series17.LabelFormat = "N2";
            series17.Legend = "Legend1";
            series17.Name = "90d_underlying";
            series2.BorderColor = Color.PaleGreen;
            series2.ChartArea = "Main";
            series2.Color = Color.FromArgb(196, 152, 251, 152);
            series2.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series2.IsValueShownAsLabel = true;
            // The second series of each pair is hidden from the legend, so each colour appears
            // once there, and it is plotted against the secondary Y axis of "Main". That axis is
            // not styled in this method.
            series2.IsVisibleInLegend = false;
            series2.LabelAngle = -90;
            series2.LabelForeColor = Color.White;
            series2.LabelFormat = "N2";
            series2.Legend = "Legend1";
            series2.Name = "series2";
            series2.YAxisType = AxisType.Secondary;
            series6.BorderColor = Color.LightSkyBlue;
            series6.ChartArea = "Main";
            series6.Color = Color.FromArgb(196, 135, 206, 250);
            series6.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series6.IsValueShownAsLabel = true;
            series6.IsVisibleInLegend = false;
            series6.LabelAngle = -90;
            series6.LabelForeColor = Color.White;
            series6.LabelFormat = "N2";
            series6.Legend = "Legend1";
            series6.Name = "series6";
            series6.YAxisType = AxisType.Secondary;
            series10.BorderColor = Color.FromArgb(152, 152, 251);
            series10.ChartArea = "Main";
            series10.Color = Color.FromArgb(196, 152, 152, 251);
            series10.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series10.IsValueShownAsLabel = true;
            series10.IsVisibleInLegend = false;
            series10.LabelAngle = -90;
            series10.LabelForeColor = Color.White;
            series10.LabelFormat = "N2";
            series10.Legend = "Legend1";
            series10.Name = "series10";
            series10.YAxisType = AxisType.Secondary;
            series18.BorderColor = Color.FromArgb(251, 251, 152);
            series18.ChartArea = "Main";
            series18.Color = Color.FromArgb(196, 251, 251, 152);
            series18.Enabled = false;
            series18.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series18.IsValueShownAsLabel = true;
            series18.IsVisibleInLegend = false;
            series18.LabelAngle = -90;
            series18.LabelForeColor = Color.White;
            series18.LabelFormat = "N2";
            series18.Legend = "Legend1";
            series18.Name = "series18";
            series18.YAxisType = AxisType.Secondary;
            // The order of Series.Add sets both drawing order and legend order: the four
            // primary-axis series first, then their secondary-axis partners.
            GreeksChart.Series.Add(series1);
            GreeksChart.Series.Add(series5);
            GreeksChart.Series.Add(series9);
            GreeksChart.Series.Add(series17);
            GreeksChart.Series.Add(series2);
            GreeksChart.Series.Add(series6);
            GreeksChart.Series.Add(series10);
            GreeksChart.Series.Add(series18);
            // "NotSet" docks the title to the chart as a whole rather than to one area, at the
            // bottom with left alignment.
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = "NotSet";
            title1.Docking = Docking.Bottom;
            title1.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            title1.ForeColor = Color.White;
            title1.Name = "Title";
            title1.Text = "title";
            GreeksChart.Titles.Add(title1);
            // 
            // ctx
            // 
            chartState.ctx.Items.AddRange(new ToolStripItem[] { chartState.titleContextMenuItem, ShowAllMenuItem, chartState.settingsContextMenuItem, contextMenuItem });
            chartState.ctx.Name = "chartContextMenu";
            resources.ApplyResources(chartState.ctx, "ctx");
            // Opening is raised every time before the menu appears, so the handler can change the
            // items before they are shown.
            chartState.ctx.Opening += ctx_Opening;
            // 
            // titleContextMenuItem
            // 
            chartState.titleContextMenuItem.Name = "titleContextMenuItem";
            resources.ApplyResources(chartState.titleContextMenuItem, "titleContextMenuItem");
            chartState.titleContextMenuItem.Click += titleContextMenuItem_Click;
            // 
            // ShowAllMenuItem
            // 
            ShowAllMenuItem.Name = "ShowAllMenuItem";
            resources.ApplyResources(ShowAllMenuItem, "ShowAllMenuItem");
            // 
            // settingsContextMenuItem
            // 
            chartState.settingsContextMenuItem.Name = "settingsContextMenuItem";
            resources.ApplyResources(chartState.settingsContextMenuItem, "settingsContextMenuItem");
            chartState.settingsContextMenuItem.Click += settingsContextMenuItem_Click;
            // 
            // contextMenuItem
            // 
            contextMenuItem.Name = "imageContextMenuItem";
            resources.ApplyResources(contextMenuItem, "imageContextMenuItem");
            contextMenuItem.Click += imageContextMenuItem_Click;
            // 
            // saveFileDialog
            // 
            saveFileDialog.DefaultExt = "png";
            resources.ApplyResources(saveFileDialog, "saveFileDialog");
            saveFileDialog.SupportMultiDottedExtensions = true;
            // 
            // rangeSlider1
            // 
            resources.ApplyResources(chartState.rangeSlider1, "rangeSlider1");
            chartState.rangeSlider1.LargeChange = 10D;
            chartState.rangeSlider1.Maximum = 100D;
            chartState.rangeSlider1.Minimum = 0D;
            chartState.rangeSlider1.Name = "rangeSlider1";
            // The stored range is read as an object and cast to NRange1DD; the cast throws if the
            // resource holds a different type.
            chartState.rangeSlider1.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject("rangeSlider1.Range");
            chartState.rangeSlider1.SmallChange = 1D;
            chartState.rangeSlider1.Value = 0D;
            // The handler is attached after every property is set, so those assignments cannot
            // raise it during construction.
            chartState.rangeSlider1.RangeChanged += OnRangeSliderChanged;
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // The chart and the slider share the panel, and only the panel is added to the control
            // itself.
            panelEx1.Controls.Add(GreeksChart);
            panelEx1.Controls.Add(chartState.rangeSlider1);
            panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx1, "panelEx1");
            panelEx1.Name = "panelEx1";
            panelEx1.Style.Alignment = StringAlignment.Center;
            // Because the panel is style-manager controlled, its background, border and text
            // colours come from the DotNetBar colour scheme parts instead of fixed colours.
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            // 
            // ctlStrategyGreeksChart
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            Name = "ctlStrategyGreeksChart";
            ((System.ComponentModel.ISupportInitialize)GreeksChart).EndInit();
            // Passing false resumes layout without forcing an immediate pass; the suspended
            // objects are resumed in reverse order of suspension after the chart's EndInit.
            chartState.ctx.ResumeLayout(false);
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}

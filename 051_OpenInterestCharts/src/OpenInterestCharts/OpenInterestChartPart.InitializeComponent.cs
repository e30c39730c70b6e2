using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace OpenInterestCharts
{
    using ExpiryResources = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
    using ChartResolver = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver;
    using ViewResources = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;
    using ControlHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers;
    using OpenInterestView = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

    using DevComponents.DotNetBar;
    using Nevron.UI.WinForm.Controls;

    using IxroLio.UI;
    using beeUI;

    using System.Windows.Forms.DataVisualization.Charting;
    using System.Drawing;

    internal sealed partial class OpenInterestChartPart : AbstractPartControl
    {
        // Initializes Components
        private void InitializeComponent()
        {
            dragState.Components = new Container();

            ChartArea chartArea = new ChartArea();
            StripLine stripLine = new StripLine();
            Legend legend = new Legend();
            Series series = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            Title title4 = new Title();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenInterestChartPart));

            chart = new Chart();
            dragState.ContextMenu = new ContextMenuStrip(dragState.Components);
            dragState.firstMenuItem = new ToolStripMenuItem();
            firstSeparator = new ToolStripSeparator();
            dragState.middleMenuItem = new ToolStripMenuItem();
            refreshMenuItem = new ToolStripMenuItem();
            secondSeparator = new ToolStripSeparator();
            dragState.lastMenuItem = new ToolStripMenuItem();

            panel = new PanelEx();
            lowerPanel = new PanelEx();
            layoutPanel = new beeTableLayoutPanel();
            statusLabel = new Label();
            rangeSlider = new NHRangeSlider();

            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            dragState.ContextMenu.SuspendLayout();
            panel.SuspendLayout();
            lowerPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();

            // chart
            ControlHelpers.SetBackColor<Control>(chart, ExpiryResources.GetSchemeColor(504, 392), 604, 600);
            chart.BackGradientStyle = GradientStyle.TopBottom;
            ChartResolver.SetChartBorderlineColor<Chart>(chart, ExpiryResources.GetSchemeColor(671, 751), 572, 581);

            ControlHelpers.SetAxisFlags<Axis>(ExpiryResources.GetChartAxis<ChartArea>(chartArea, '\u008C', 190), false, 755, 'ˢ');
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, '˜', 750).LabelStyle.Font = new Font(ExpiryResources.DecodeResourceString(1116787336, null, 5), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'ͅ', 887).MajorGrid.LineColor = ExpiryResources.GetSchemeColor(5, 116);
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, '͘', 874).MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            ChartResolver.SetAxisTitle<string, Axis>(ExpiryResources.GetChartAxis<ChartArea>(chartArea, '}', 79), ExpiryResources.DecodeResourceString(1116787305, null, 8), 'ļ', 334);
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'Ð', 226).TitleFont = new Font(ExpiryResources.DecodeResourceString(1116787336, null, 5), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);

            ControlHelpers.SetAxisFlags<Axis>(ExpiryResources.GetChartAxis<ChartArea>(chartArea, '(', 27), false, 512, 'ȑ');
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'å', 214).LabelStyle.Font = new Font(ExpiryResources.DecodeResourceString(1116787342, null, 3), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'Ŀ', 268).MajorGrid.LineColor = ExpiryResources.GetSchemeColor(175, 222);
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'ʒ', 673).MajorGrid.LineDashStyle = ChartDashStyle.Dot;

            ViewResources.SetStripLineColors<StripLine>(stripLine, ExpiryResources.GetSchemeColor(337, 291), 1008, '΅');
            stripLine.Font = new Font(ExpiryResources.DecodeResourceString(1116787333, null, 8), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ViewResources.SetStripLineText<string, StripLine>(stripLine, ExpiryResources.DecodeResourceString(1116787465, null, 7), 652, 657);
            ControlHelpers.SetTextLineAlignment<StripLine>(stripLine, StringAlignment.Far, 'ϕ', 997);
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'ǵ', 454).StripLines.Add(stripLine);

            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'Š', 339).TextOrientation = TextOrientation.Rotated270;
            ChartResolver.SetAxisTitle<string, Axis>(ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'Ř', 363), ExpiryResources.DecodeResourceString(1116787458, null, 7), '°', 194);
            ExpiryResources.GetChartAxis<ChartArea>(chartArea, 'ϑ', 994).TitleFont = new Font(ExpiryResources.DecodeResourceString(1116787343, null, 2), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);

            ChartResolver.ApplyChartAreaColors<ChartArea>(chartArea, ExpiryResources.GetSchemeColor(379, 267), '̡', '\u0341'); // key U+0341 (text tools fold it into U+0301): ApplyChartAreaColors acts only on its pair
            chartArea.BackGradientStyle = GradientStyle.TopBottom;
            chartArea.Name = ExpiryResources.DecodeResourceString(1116787276, null, 2);
            chart.ChartAreas.Add(chartArea);
            chart.ContextMenuStrip = dragState.ContextMenu;
            resources.ApplyResources(chart, ExpiryResources.DecodeResourceString(1116787478, null, 2));

            // legend
            OpenInterestView.SetLegendAlignment<Legend>(legend, StringAlignment.Center, 639, 536);
            OpenInterestView.SetLegendBackColor<Legend>(legend, ExpiryResources.GetSchemeColor(511, 399), 853, 822);
            legend.Docking = Docking.Top;
            legend.Font = new Font(ExpiryResources.DecodeResourceString(1116787340, null, 1), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ChartResolver.SetLegendTextAutoFit<Legend>(legend, false, 315, 372);
            legend.Name = ExpiryResources.DecodeResourceString(1116787291, null, 2);
            chart.Legends.Add(legend);
            OpenInterestView.SetControlLabel<string, Control>(chart, ExpiryResources.DecodeResourceString(1116787474, null, 6), 468, 499);

            // series
            series.BackGradientStyle = GradientStyle.VerticalCenter;
            OpenInterestView.ApplyPointColors<DataPointCustomProperties>(series, ExpiryResources.GetSchemeColor(218, 168), 327, 'ĸ');
            ControlHelpers.SetSeriesChartArea<Series, string>(series, ExpiryResources.DecodeResourceString(1116787278, null, 0), 975, 1008);
            ControlHelpers.SetSeriesChartArea<Series, string>(series, ExpiryResources.DecodeResourceString(1116787294, null, 7), 128, 192);
            series.Name = ExpiryResources.DecodeResourceString(1116787456, null, 5);
            ExpiryResources.SetYAxisType<Series>(series, AxisType.Secondary, 755, 677);
            chart.Series.Add(series);

            // titles
            title1.Alignment = ContentAlignment.BottomLeft;
            OpenInterestView.ApplyTitleText<Title, string>(title1, ExpiryResources.DecodeResourceString(1116787270, null, 8), 263, 372);
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(ExpiryResources.DecodeResourceString(1116787337, null, 4), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            title1.Name = ExpiryResources.DecodeResourceString(1116787238, null, 4);
            OpenInterestView.ApplyTitleText<Title, string>(title1, ExpiryResources.DecodeResourceString(1116787257, null, 0), 409, 491);

            title2.Alignment = ContentAlignment.TopLeft;
            OpenInterestView.ApplyTitleText<Title, string>(title2, ExpiryResources.DecodeResourceString(1116787273, null, 7), 751, 668);
            title2.Font = new Font(ExpiryResources.DecodeResourceString(1116787337, null, 4), 36F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ControlHelpers.SetTitleForeColor<Title>(title2, ControlHelpers.FromArgbValues(64, 0, 0, 0, 566, 602), 'ʎ', 662);
            title2.Name = ExpiryResources.DecodeResourceString(1116787213, null, 6);
            OpenInterestView.ApplyTitleText<Title, string>(title2, ExpiryResources.DecodeResourceString(1116787201, null, 3), 264, 378);

            title3.Alignment = ContentAlignment.TopLeft;
            OpenInterestView.ApplyTitleText<Title, string>(title3, ExpiryResources.DecodeResourceString(1116787276, null, 2), 1019, 904);
            title3.Font = new Font(ExpiryResources.DecodeResourceString(1116787342, null, 3), 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ControlHelpers.SetTitleForeColor<Title>(title3, ControlHelpers.FromArgbValues(64, 0, 0, 0, 1, 109), 'ɾ', 614);
            title3.Name = ExpiryResources.DecodeResourceString(1116787225, null, 2);
            OpenInterestView.ApplyTitleText<Title, string>(title3, ExpiryResources.DecodeResourceString(1116787226, null, 8), 341, 295);

            title4.Alignment = ContentAlignment.TopLeft;
            OpenInterestView.ApplyTitleText<Title, string>(title4, ExpiryResources.DecodeResourceString(1116787272, null, 6), 379, 264);
            title4.Font = new Font(ExpiryResources.DecodeResourceString(1116787339, null, 6), 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ControlHelpers.SetTitleForeColor<Title>(title4, ControlHelpers.FromArgbValues(64, 0, 0, 0, 860, 816), 'Ɣ', 396);
            title4.Name = ExpiryResources.DecodeResourceString(1116787692, null, 6);
            OpenInterestView.ApplyTitleText<Title, string>(title4, ExpiryResources.DecodeResourceString(1116787684, null, 5), 743, 661);

            chart.Titles.Add(title1);
            chart.Titles.Add(title2);
            chart.Titles.Add(title3);
            chart.Titles.Add(title4);

            // contextMenu
            dragState.ContextMenu.Items.AddRange(new ToolStripItem[] {
                dragState.firstMenuItem,
                firstSeparator,
                dragState.middleMenuItem,
                refreshMenuItem,
                secondSeparator,
                dragState.lastMenuItem});
            OpenInterestView.SetControlLabel<string, Control>(dragState.ContextMenu, ExpiryResources.DecodeResourceString(1116786923, null, 4), 571, 540);
            resources.ApplyResources(dragState.ContextMenu, ExpiryResources.DecodeResourceString(1116786924, null, 3));

            // firstMenuItem
            dragState.firstMenuItem.Name = ExpiryResources.DecodeResourceString(1116787651, null, 0);
            resources.ApplyResources(dragState.firstMenuItem, ExpiryResources.DecodeResourceString(1116786922, null, 8));

            // firstSeparator
            firstSeparator.Name = ExpiryResources.DecodeResourceString(1116787666, null, 2);
            resources.ApplyResources(firstSeparator, ExpiryResources.DecodeResourceString(1116786919, null, 2));

            // middleMenuItem
            dragState.middleMenuItem.Name = ExpiryResources.DecodeResourceString(1116787638, null, 8);
            resources.ApplyResources(dragState.middleMenuItem, ExpiryResources.DecodeResourceString(1116786938, null, 2));

            // refreshMenuItem
            refreshMenuItem.Name = ExpiryResources.DecodeResourceString(1116787589, null, 4);
            resources.ApplyResources(refreshMenuItem, ExpiryResources.DecodeResourceString(1116786933, null, 6));

            // secondSeparator
            secondSeparator.Name = ExpiryResources.DecodeResourceString(1116787604, null, 1);
            resources.ApplyResources(secondSeparator, ExpiryResources.DecodeResourceString(1116786931, null, 5));

            // lastMenuItem
            dragState.lastMenuItem.Name = ExpiryResources.DecodeResourceString(1116787568, null, 3);
            resources.ApplyResources(dragState.lastMenuItem, ExpiryResources.DecodeResourceString(1116786895, null, 6));

            // panel
            panel.CanvasColor = Color.Empty;
            panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(chart);
            panel.Controls.Add(lowerPanel);
            panel.Controls.Add(rangeSlider);
            panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panel, ExpiryResources.DecodeResourceString(1116786884, null, 8));
            panel.Name = ExpiryResources.DecodeResourceString(1116786889, null, 5);
            panel.Style.Alignment = StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel.Style.Border = eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;

            // lowerPanel
            lowerPanel.CanvasColor = Color.Empty;
            lowerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            lowerPanel.Controls.Add(layoutPanel);
            lowerPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(lowerPanel, ExpiryResources.DecodeResourceString(1116786883, null, 4));
            lowerPanel.Name = ExpiryResources.DecodeResourceString(1116786880, null, 7);
            lowerPanel.Style.Alignment = StringAlignment.Center;
            lowerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            lowerPanel.Style.Border = eBorderType.SingleLine;
            lowerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            lowerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            lowerPanel.Style.GradientAngle = 90;

            // layoutPanel
            resources.ApplyResources(layoutPanel, ExpiryResources.DecodeResourceString(1116786909, null, 7));
            layoutPanel.Controls.Add(statusLabel, 0, 0);
            layoutPanel.Name = ExpiryResources.DecodeResourceString(1116786911, null, 5);

            // statusLabel
            resources.ApplyResources(statusLabel, ExpiryResources.DecodeResourceString(1116786910, null, 3));
            statusLabel.Name = ExpiryResources.DecodeResourceString(1116786910, null, 3);

            // rangeSlider
            resources.ApplyResources(rangeSlider, ExpiryResources.DecodeResourceString(1116786901, null, 5));
            rangeSlider.LargeChange = 10d;
            rangeSlider.Maximum = 100d;
            rangeSlider.Minimum = 0d;
            rangeSlider.Name = ExpiryResources.DecodeResourceString(1116786897, null, 1);
            rangeSlider.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(ExpiryResources.DecodeResourceString(1116786857, null, 2));
            rangeSlider.SmallChange = 1d;
            rangeSlider.Value = 0d;

            // OpenInterestChartPart
            resources.ApplyResources(this, ExpiryResources.DecodeResourceString(1116787512, null, 1));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel);
            Name = ExpiryResources.DecodeResourceString(1116786848, null, 0);

            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            dragState.ContextMenu.ResumeLayout(false);
            panel.ResumeLayout(false);
            lowerPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}

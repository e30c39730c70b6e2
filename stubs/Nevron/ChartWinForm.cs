// Stand-in for Nevron.Chart.WinForm: the chart control is a plain Windows Forms control that holds
// its chart model (charts, panels, legends, tools); like the real control it starts with one
// cartesian chart and one legend. It paints only its background.
using Nevron;
using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.View;
using Nevron.Chart.Windows;
using Nevron.Dom;
using Nevron.UI;
using Nevron.UI.WinForm;
using Nevron.UI.WinForm.Controls;
using Nevron.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.Chart.WinForm
{
    public partial class NChartControl : Control
    {
        public NChartCollection Charts { get; } = new NChartCollection { new NCartesianChart() };
        public NLegendCollection Legends { get; } = new NLegendCollection { new NLegend() };
        public NChartElementCollection Panels { get; } = new NChartElementCollection();
        public NController Controller { get; } = new NController();
        public NView View { get; } = new NView();
        public NBackgroundStyle BackgroundStyle { get; set; } = new NBackgroundStyle();
        public NImageExporter ImageExporter => new NImageExporter(this);
        public NDocument Document { get; set; } = new NDocument();
        public NSettings Settings { get; } = new NSettings();
        public NState State { get; set; } = new NState();
        public Keys[] InputKeys { get; set; }
        public bool AutoRefresh { get; set; }
        public bool ConfigToolbars { get; set; }
        public NHitTestResult HitTest(int x, int y) => new NHitTestResult(null);
    }
    public class NState { }
    public class NImageExporter
    {
        private readonly Control control;
        public NImageExporter(Control control) { this.control = control; }
        public void SaveToFile(string fileName, INImageFormat format) { SaveToImageFile(fileName); }
        public void SaveToImageFile(string fileName, INImageFormat format) { SaveToImageFile(fileName); }
        public void SaveToImageFile(string fileName)
        {
            using (var bmp = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height))) { control.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height)); bmp.Save(fileName); }
        }
    }
}

using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nevron.Chart.WinForm;
using beeUI;

namespace PortfolioCharts
{
    // The designer ctlAnalysis.ui.cs's constructor calls, which no file holds:
    // the plainest one creating the fields and view-model controls the pieces use (the view model's Chart/ChartControl and
    // its Start/Action/Cancel buttons and progress label are one control each under the pieces' several names), docked, with
    // the refresh timer and the cancel click wired; no texts.
    internal sealed partial class PortfolioAnalysisControl
    {
        private void InitializeComponent()
        {
            components = new Container();
            layoutPanel = new beeTableLayoutPanel();
            headerPanel = new PanelEx();
            statusLabel = new Label();
            chartPanel = new PanelEx();
            chartPanel2 = new Panel();
            refreshTimer = new Timer(components);
            viewModel.Chart = viewModel.ChartControl = new NChartControl();
            viewModel.StartButton = viewModel.ActionButton = viewModel.CancelButton = new ButtonX();
            viewModel.ProgressBar = new ProgressBar();
            viewModel.ProgressLabel = statusLabel;
            SuspendLayout();
            statusLabel.Dock = DockStyle.Fill;
            viewModel.ProgressBar.Dock = DockStyle.Right;
            viewModel.CancelButton.Dock = DockStyle.Right;
            viewModel.CancelButton.Click += OnCancelClick;
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Controls.Add(statusLabel);
            headerPanel.Controls.Add(viewModel.ProgressBar);
            headerPanel.Controls.Add(viewModel.CancelButton);
            viewModel.Chart.Dock = DockStyle.Fill;
            chartPanel2.Dock = DockStyle.Fill;
            chartPanel2.Controls.Add(viewModel.Chart);
            chartPanel.Dock = DockStyle.Fill;
            chartPanel.Controls.Add(chartPanel2);
            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.Controls.Add(chartPanel);
            layoutPanel.Controls.Add(headerPanel);
            refreshTimer.Tick += OnStatisticsTick;
            Controls.Add(layoutPanel);
            ResumeLayout(false);
        }
    }
}

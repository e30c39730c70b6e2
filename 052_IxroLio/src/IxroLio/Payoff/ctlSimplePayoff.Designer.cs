#pragma warning disable

namespace IxroLio.Payoff
{
    partial class ctlSimplePayoff
    {
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea20 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine85 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine86 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine87 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine88 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine89 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine90 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine91 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine92 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine93 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine94 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine95 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine96 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend23 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series28 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series29 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series30 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series31 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series32 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series33 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series34 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series35 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series36 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series37 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series38 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series39 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title5 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title6 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title7 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title8 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title9 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.ContextMenuMenuTop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.creaGraficoAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creaGraficoBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.EsportaGraficoComeJpg = new System.Windows.Forms.ToolStripMenuItem();
            this.altreOpzioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileJpeg = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabella = new beeUI.beeTableLayoutPanel();
            this.A_label = new System.Windows.Forms.Label();
            this.B_label = new System.Windows.Forms.Label();
            this.c_Label2 = new System.Windows.Forms.Label();
            this.CTX_Manual = new System.Windows.Forms.Label();
            this.c_Label1 = new System.Windows.Forms.Label();
            this.DatiSx = new System.Windows.Forms.Label();
            this.c_RuleNoB = new System.Windows.Forms.Label();
            this.c_RuleNoA = new System.Windows.Forms.Label();
            this.bc_cyberTrader = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TitleRight = new System.Windows.Forms.Label();
            this.Title = new DevComponents.DotNetBar.PanelEx();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ContextMenuMenuTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabella.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bc_cyberTrader)).BeginInit();
            this.Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContextMenuMenuTop
            // 
            this.ContextMenuMenuTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.creaGraficoAToolStripMenuItem,
            this.creaGraficoBToolStripMenuItem,
            this.toolStripSeparator1,
            this.EsportaGraficoComeJpg,
            this.altreOpzioniToolStripMenuItem});
            this.ContextMenuMenuTop.Name = "ContextMenuMenuTop";
            this.ContextMenuMenuTop.Size = new System.Drawing.Size(297, 76);
            // 
            // creaGraficoAToolStripMenuItem
            // 
            this.creaGraficoAToolStripMenuItem.Name = "creaGraficoAToolStripMenuItem";
            this.creaGraficoAToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.creaGraficoAToolStripMenuItem.Text = "Create chart A";
            this.creaGraficoAToolStripMenuItem.Click += new System.EventHandler(this.OnCreaGraficoAClick);
            // 
            // creaGraficoBToolStripMenuItem
            // 
            this.creaGraficoBToolStripMenuItem.Name = "creaGraficoBToolStripMenuItem";
            this.creaGraficoBToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.creaGraficoBToolStripMenuItem.Text = "Create chart B";
            this.creaGraficoBToolStripMenuItem.Click += new System.EventHandler(this.OnCreaGraficoBClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(293, 6);
            // 
            // EsportaGraficoComeJpg
            // 
            this.EsportaGraficoComeJpg.Name = "EsportaGraficoComeJpg";
            this.EsportaGraficoComeJpg.Size = new System.Drawing.Size(296, 22);
            this.EsportaGraficoComeJpg.Text = "Export Graph as JPG";
            this.EsportaGraficoComeJpg.Click += new System.EventHandler(this.OnEsportaGraficoComeJpgClick);
            // 
            // altreOpzioniToolStripMenuItem
            // 
            this.altreOpzioniToolStripMenuItem.Name = "altreOpzioniToolStripMenuItem";
            this.altreOpzioniToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.altreOpzioniToolStripMenuItem.Text = "Other options";
            this.altreOpzioniToolStripMenuItem.Click += new System.EventHandler(this.OnAltreOpzioniClick);
            // 
            // saveFileJpeg
            // 
            this.saveFileJpeg.DefaultExt = "jpg";
            this.saveFileJpeg.Filter = "JPeg files|*.jpg";
            this.saveFileJpeg.Title = "Save chart as Jpeg";
            this.saveFileJpeg.RestoreDirectory = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabella);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(589, 342);
            this.panel1.TabIndex = 108;
            // 
            // tabella
            // 
            this.tabella.BackColor = System.Drawing.Color.Transparent;
            this.tabella.ColumnCount = 8;
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.1928F));
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.58096F));
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.58096F));
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.285268F));
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.018629F));
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.275645F));
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.63517F));
            this.tabella.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.39929F));
            this.tabella.Controls.Add(this.A_label, 0, 0);
            this.tabella.Controls.Add(this.B_label, 2, 0);
            this.tabella.Controls.Add(this.c_Label2, 4, 0);
            this.tabella.Controls.Add(this.CTX_Manual, 6, 0);
            this.tabella.Controls.Add(this.c_Label1, 1, 0);
            this.tabella.Controls.Add(this.DatiSx, 3, 0);
            this.tabella.Controls.Add(this.c_RuleNoB, 5, 0);
            this.tabella.Controls.Add(this.c_RuleNoA, 7, 0);
            this.tabella.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabella.Location = new System.Drawing.Point(0, 319);
            this.tabella.Name = "tabella";
            this.tabella.RowCount = 1;
            this.tabella.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabella.Size = new System.Drawing.Size(589, 23);
            this.tabella.TabIndex = 100;
            // 
            // A_label
            // 
            this.A_label.AutoSize = true;
            this.A_label.Location = new System.Drawing.Point(49, 2);
            this.A_label.Margin = new System.Windows.Forms.Padding(2);
            this.A_label.Name = "A_label";
            this.A_label.Size = new System.Drawing.Size(140, 13);
            this.A_label.TabIndex = 7;
            this.A_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // B_label
            // 
            this.B_label.AutoSize = true;
            this.B_label.Location = new System.Drawing.Point(195, 2);
            this.B_label.Margin = new System.Windows.Forms.Padding(2);
            this.B_label.Name = "B_label";
            this.B_label.Size = new System.Drawing.Size(140, 13);
            this.B_label.TabIndex = 6;
            this.B_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // c_Label2
            // 
            this.c_Label2.AutoSize = true;
            this.c_Label2.Location = new System.Drawing.Point(340, 2);
            this.c_Label2.Margin = new System.Windows.Forms.Padding(2);
            this.c_Label2.Name = "c_Label2";
            this.c_Label2.Size = new System.Drawing.Size(25, 13);
            this.c_Label2.TabIndex = 5;
            this.c_Label2.Text = "---- ";
            this.c_Label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CTX_Manual
            // 
            this.CTX_Manual.AutoSize = true;
            this.CTX_Manual.Location = new System.Drawing.Point(2, 10);
            this.CTX_Manual.Margin = new System.Windows.Forms.Padding(2);
            this.CTX_Manual.Name = "CTX_Manual";
            this.CTX_Manual.Size = new System.Drawing.Size(24, 13);
            this.CTX_Manual.TabIndex = 3;
            this.CTX_Manual.Text = "Rule";
            // 
            // c_Label1
            // 
            this.c_Label1.AutoSize = true;
            this.c_Label1.Location = new System.Drawing.Point(26, 10);
            this.c_Label1.Margin = new System.Windows.Forms.Padding(2);
            this.c_Label1.Name = "c_Label1";
            this.c_Label1.Size = new System.Drawing.Size(17, 13);
            this.c_Label1.TabIndex = 1;
            this.c_Label1.Text = "A:";
            // 
            // DatiSx
            // 
            this.DatiSx.AutoSize = true;
            this.DatiSx.Location = new System.Drawing.Point(387, 2);
            this.DatiSx.Margin = new System.Windows.Forms.Padding(2);
            this.DatiSx.Name = "DatiSx";
            this.DatiSx.Size = new System.Drawing.Size(113, 13);
            this.DatiSx.TabIndex = 9;
            this.DatiSx.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // c_RuleNoB
            // 
            this.c_RuleNoB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_RuleNoB.Location = new System.Drawing.Point(500, 2);
            this.c_RuleNoB.Margin = new System.Windows.Forms.Padding(2);
            this.c_RuleNoB.Name = "c_RuleNoB";
            this.c_RuleNoB.Size = new System.Drawing.Size(87, 13);
            this.c_RuleNoB.TabIndex = 8;
            this.c_RuleNoB.Text = "label1";
            this.c_RuleNoB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // c_RuleNoA
            // 
            this.c_RuleNoA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_RuleNoA.Location = new System.Drawing.Point(591, 2);
            this.c_RuleNoA.Margin = new System.Windows.Forms.Padding(2);
            this.c_RuleNoA.Name = "c_RuleNoA";
            this.c_RuleNoA.Size = new System.Drawing.Size(124, 13);
            this.c_RuleNoA.TabIndex = 4;
            this.c_RuleNoA.Text = "label1";
            this.c_RuleNoA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bc_cyberTrader
            // 
            this.bc_cyberTrader.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.bc_cyberTrader.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.bc_cyberTrader.BackImageAlignment = System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Center;
            this.bc_cyberTrader.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Unscaled;
            this.bc_cyberTrader.BackSecondaryColor = System.Drawing.Color.FromArgb(20, 20, 20);
            chartArea20.AxisX.IsLabelAutoFit = false;
            chartArea20.AxisX.IsStartedFromZero = false;
            chartArea20.AxisX.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F);
            chartArea20.AxisX.LabelStyle.ForeColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisX.LineColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea20.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea20.AxisX.MajorTickMark.LineColor = System.Drawing.Color.DarkGray;
            stripLine85.BackColor = System.Drawing.Color.DarkGray;
            stripLine85.BorderColor = System.Drawing.Color.DarkGray;
            stripLine85.BorderWidth = 2;
            stripLine85.IntervalOffset = 2.2D;
            stripLine86.BackColor = System.Drawing.Color.Orange;
            stripLine86.BorderColor = System.Drawing.Color.Orange;
            stripLine86.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine86.BorderWidth = 2;
            stripLine86.IntervalOffset = 3.33D;
            stripLine87.BackColor = System.Drawing.Color.Orange;
            stripLine87.BorderColor = System.Drawing.Color.Orange;
            stripLine87.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine87.BorderWidth = 2;
            stripLine87.IntervalOffset = 6.66D;
            stripLine88.BackColor = System.Drawing.Color.Green;
            stripLine88.BorderColor = System.Drawing.Color.Green;
            stripLine88.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine88.BorderWidth = 2;
            stripLine88.IntervalOffset = 4.5D;
            stripLine89.BackColor = System.Drawing.Color.Green;
            stripLine89.BorderColor = System.Drawing.Color.Green;
            stripLine89.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine89.BorderWidth = 2;
            stripLine89.IntervalOffset = 5.7D;
            stripLine90.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine90.BorderColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine90.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine90.BorderWidth = 2;
            stripLine90.IntervalOffset = 2.8D;
            stripLine91.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine91.BorderColor = System.Drawing.Color.FromArgb(192, 192, 255);
            stripLine91.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine91.BorderWidth = 2;
            stripLine91.IntervalOffset = 6.8D;
            stripLine92.BackColor = System.Drawing.Color.DarkGray;
            stripLine92.BorderColor = System.Drawing.Color.DarkGray;
            stripLine92.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine92.BorderWidth = 2;
            stripLine93.BackColor = System.Drawing.Color.DarkGray;
            stripLine93.BorderColor = System.Drawing.Color.DarkGray;
            stripLine93.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine93.BorderWidth = 2;
            stripLine94.BackColor = System.Drawing.Color.Gray;
            stripLine94.BorderColor = System.Drawing.Color.Gray;
            stripLine94.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine94.BorderWidth = 2;
            stripLine95.BackColor = System.Drawing.Color.Gray;
            stripLine95.BorderColor = System.Drawing.Color.Gray;
            stripLine95.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine95.BorderWidth = 2;
            chartArea20.AxisX.StripLines.Add(stripLine85);
            chartArea20.AxisX.StripLines.Add(stripLine86);
            chartArea20.AxisX.StripLines.Add(stripLine87);
            chartArea20.AxisX.StripLines.Add(stripLine88);
            chartArea20.AxisX.StripLines.Add(stripLine89);
            chartArea20.AxisX.StripLines.Add(stripLine90);
            chartArea20.AxisX.StripLines.Add(stripLine91);
            chartArea20.AxisX.StripLines.Add(stripLine92);
            chartArea20.AxisX.StripLines.Add(stripLine93);
            chartArea20.AxisX.StripLines.Add(stripLine94);
            chartArea20.AxisX.StripLines.Add(stripLine95);
            chartArea20.AxisY.IsLabelAutoFit = false;
            chartArea20.AxisY.IsStartedFromZero = false;
            chartArea20.AxisY.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F);
            chartArea20.AxisY.LabelStyle.ForeColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisY.LineColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisY.MajorGrid.Enabled = false;
            chartArea20.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea20.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea20.AxisY.MajorTickMark.LineColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisY.Title = "Profit/Loss";
            chartArea20.AxisY.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            chartArea20.AxisY.TitleForeColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisY2.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea20.AxisY2.IsStartedFromZero = false;
            chartArea20.AxisY2.LabelStyle.Font = new System.Drawing.Font("Verdana", 9F);
            chartArea20.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisY2.LineColor = System.Drawing.Color.DarkGray;
            chartArea20.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea20.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea20.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.DarkGray;
            stripLine96.BackColor = System.Drawing.Color.DarkGray;
            stripLine96.BorderColor = System.Drawing.Color.DarkGray;
            stripLine96.BorderWidth = 2;
            chartArea20.AxisY2.StripLines.Add(stripLine96);
            chartArea20.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea20.AxisY2.TitleFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            chartArea20.AxisY2.TitleForeColor = System.Drawing.Color.DarkGray;
            chartArea20.BackColor = System.Drawing.Color.Transparent;
            chartArea20.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea20.BackImageAlignment = System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Center;
            chartArea20.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Unscaled;
            chartArea20.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea20.Name = "default";
            this.bc_cyberTrader.ChartAreas.Add(chartArea20);
            legend23.Alignment = System.Drawing.StringAlignment.Center;
            legend23.BackColor = System.Drawing.Color.Transparent;
            legend23.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend23.Font = new System.Drawing.Font("Verdana", 9F);
            legend23.ForeColor = System.Drawing.Color.DarkGray;
            legend23.IsTextAutoFit = false;
            legend23.Name = "Valori";
            this.bc_cyberTrader.Legends.Add(legend23);
            this.bc_cyberTrader.Location = new System.Drawing.Point(0, 27);
            this.bc_cyberTrader.Name = "bc_cyberTrader";
            series28.BorderColor = System.Drawing.Color.Green;
            series28.BorderWidth = 2;
            series28.ChartArea = "default";
            series28.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series28.Color = System.Drawing.Color.FromArgb(32, 0, 255, 0);
            series28.Legend = "Valori";
            series28.LegendText = "Payoff";
            series28.Name = "RealLine";
            series29.BorderColor = System.Drawing.Color.Cyan;
            series29.BorderWidth = 2;
            series29.ChartArea = "default";
            series29.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series29.Color = System.Drawing.Color.FromArgb(32, 0, 255, 255);
            series29.Font = new System.Drawing.Font("Verdana", 9F);
            series29.Legend = "Valori";
            series29.LegendText = "Delta";
            series29.Name = "Delta";
            series30.BorderColor = System.Drawing.Color.FromArgb(192, 192, 255);
            series30.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series30.BorderWidth = 2;
            series30.ChartArea = "default";
            series30.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series30.Color = System.Drawing.Color.FromArgb(192, 192, 255);
            series30.Legend = "Valori";
            series30.LegendText = "The Last";
            series30.Name = "UltimoValoreDiSopravvivenza";
            series30.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series31.BorderColor = System.Drawing.Color.Gold;
            series31.BorderWidth = 2;
            series31.ChartArea = "default";
            series31.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series31.Color = System.Drawing.Color.Gold;
            series31.Legend = "Valori";
            series31.LegendText = "Diagonal";
            series31.Name = "Diagonale";
            series31.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series31.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series31.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series32.BorderColor = System.Drawing.Color.DodgerBlue;
            series32.BorderWidth = 3;
            series32.ChartArea = "default";
            series32.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series32.Color = System.Drawing.Color.DodgerBlue;
            series32.Legend = "Valori";
            series32.LegendText = "Log";
            series32.Name = "ValoreLogDiariDueCandeleUguali";
            series32.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series32.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series32.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series33.BorderColor = System.Drawing.Color.Red;
            series33.BorderWidth = 3;
            series33.ChartArea = "default";
            series33.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series33.Color = System.Drawing.Color.Red;
            series33.Font = new System.Drawing.Font("Verdana", 9F);
            series33.Legend = "Valori";
            series33.LegendText = "Stop loss";
            series33.Name = "StopLossAttaccato";
            series33.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series33.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series33.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series34.BorderColor = System.Drawing.Color.Lime;
            series34.BorderWidth = 3;
            series34.ChartArea = "default";
            series34.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series34.Color = System.Drawing.Color.Lime;
            series34.Font = new System.Drawing.Font("Verdana", 9F);
            series34.Legend = "Valori";
            series34.LegendText = "Exp B";
            series34.Name = "ExposureB";
            series34.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series34.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series34.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series35.BackSecondaryColor = System.Drawing.Color.Red;
            series35.BorderColor = System.Drawing.Color.Red;
            series35.BorderWidth = 8;
            series35.ChartArea = "default";
            series35.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series35.IsVisibleInLegend = false;
            series35.Legend = "Valori";
            series35.LegendText = "Marker";
            series35.MarkerBorderColor = System.Drawing.Color.Red;
            series35.MarkerBorderWidth = 4;
            series35.MarkerColor = System.Drawing.Color.Transparent;
            series35.MarkerSize = 10;
            series35.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series35.Name = "ValueMarker";
            series35.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series35.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series35.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series36.BorderColor = System.Drawing.Color.Lime;
            series36.ChartArea = "default";
            series36.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series36.IsVisibleInLegend = false;
            series36.Legend = "Valori";
            series36.LegendText = "Min";
            series36.MarkerBorderColor = System.Drawing.Color.Lime;
            series36.MarkerBorderWidth = 4;
            series36.MarkerColor = System.Drawing.Color.Transparent;
            series36.MarkerSize = 10;
            series36.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Diamond;
            series36.Name = "PortValueVertMax";
            series36.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series36.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series36.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series37.BorderColor = System.Drawing.Color.FromArgb(251, 251, 152);
            series37.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series37.BorderWidth = 2;
            series37.ChartArea = "default";
            series37.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series37.Color = System.Drawing.Color.FromArgb(251, 251, 152);
            series37.Legend = "Valori";
            series37.LegendText = "Val A";
            series37.Name = "ValoreAPortFolioGrafico";
            series37.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series38.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series38.BorderWidth = 2;
            series38.ChartArea = "default";
            series38.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series38.Legend = "Valori";
            series38.LegendText = "Last";
            series38.Name = "UltimoValoreDisopravvivenza";
            series38.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series39.BorderColor = System.Drawing.Color.FromArgb(251, 152, 251);
            series39.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series39.BorderWidth = 3;
            series39.ChartArea = "default";
            series39.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series39.Color = System.Drawing.Color.FromArgb(251, 152, 251);
            series39.Legend = "Valori";
            series39.LegendText = "Val B";
            series39.Name = "ValoreBPortFolioGrafico";
            series39.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.bc_cyberTrader.Series.Add(series28);
            this.bc_cyberTrader.Series.Add(series29);
            this.bc_cyberTrader.Series.Add(series30);
            this.bc_cyberTrader.Series.Add(series31);
            this.bc_cyberTrader.Series.Add(series32);
            this.bc_cyberTrader.Series.Add(series33);
            this.bc_cyberTrader.Series.Add(series34);
            this.bc_cyberTrader.Series.Add(series35);
            this.bc_cyberTrader.Series.Add(series36);
            this.bc_cyberTrader.Series.Add(series37);
            this.bc_cyberTrader.Series.Add(series38);
            this.bc_cyberTrader.Series.Add(series39);
            this.bc_cyberTrader.Size = new System.Drawing.Size(589, 315);
            this.bc_cyberTrader.TabIndex = 2;
            title5.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title5.DockedToChartArea = "default";
            title5.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title5.Font = new System.Drawing.Font("Verdana", 11.25F);
            title5.ForeColor = System.Drawing.Color.White;
            title5.Name = "DataStart";
            title5.Text = "Start";
            title6.DockedToChartArea = "default";
            title6.Font = new System.Drawing.Font("Verdana", 24F, System.Drawing.FontStyle.Bold);
            title6.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title6.Name = "Percentuale";
            title6.Text = "0%";
            title7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            title7.ForeColor = System.Drawing.Color.White;
            title7.Name = "TitleText";
            title7.Text = "Title";
            title7.Visible = false;
            title8.Font = new System.Drawing.Font("Verdana", 9F);
            title8.ForeColor = System.Drawing.Color.FromArgb(247, 50, 70);
            title8.Name = "TitleValue";
            title8.Text = "Value";
            title8.Visible = false;
            title9.DockedToChartArea = "default";
            title9.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold);
            title9.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title9.Name = "FlatlineBankrupt";
            title9.Text = "Bankrupt";
            title9.Visible = false;
            this.bc_cyberTrader.Titles.Add(title5);
            this.bc_cyberTrader.Titles.Add(title6);
            this.bc_cyberTrader.Titles.Add(title7);
            this.bc_cyberTrader.Titles.Add(title8);
            this.bc_cyberTrader.Titles.Add(title9);
            this.bc_cyberTrader.CustomizeLegend += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs>(this.BcCyberTrader_CustomizeLegend);
            this.bc_cyberTrader.Paint += new System.Windows.Forms.PaintEventHandler(this.BcCyberTrader_Paint);
            this.bc_cyberTrader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BcCyberTrader_MouseDown);
            this.bc_cyberTrader.MouseEnter += new System.EventHandler(this.BcCyberTrader_MouseEnter);
            this.bc_cyberTrader.MouseLeave += new System.EventHandler(this.BcCyberTrader_MouseLeave);
            this.bc_cyberTrader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BcCyberTrader_MouseMove);
            this.bc_cyberTrader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BcCyberTrader_MouseUp);
            // 
            // TitleRight
            // 
            this.TitleRight.AutoSize = true;
            this.TitleRight.BackColor = System.Drawing.Color.Transparent;
            this.TitleRight.Location = new System.Drawing.Point(487, 4);
            this.TitleRight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TitleRight.Name = "TitleRight";
            this.TitleRight.Size = new System.Drawing.Size(48, 13);
            this.TitleRight.TabIndex = 95;
            this.TitleRight.Text = "TitleRight";
            // 
            // Title
            // 
            this.Title.CanvasColor = System.Drawing.Color.Empty;
            this.Title.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Title.Controls.Add(this.bc_cyberTrader);
            this.Title.Controls.Add(this.TitleRight);
            this.Title.Controls.Add(this.panel1);
            this.Title.DisabledBackColor = System.Drawing.Color.Empty;
            this.Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.Title.Location = new System.Drawing.Point(0, 0);
            this.Title.Margin = new System.Windows.Forms.Padding(0);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(589, 342);
            this.Title.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.Title.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.Title.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.Title.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.Title.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Title.Style.GradientAngle = 90;
            this.Title.Text = "Simple payoff";
            // 
            // ctlSimplePayoff
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.ContextMenuMenuTop;
            this.Controls.Add(this.Title);
            this.Name = "ctlSimplePayoff";
            this.Size = new System.Drawing.Size(589, 342);
            this.ContextMenuMenuTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabella.ResumeLayout(false);
            this.tabella.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bc_cyberTrader)).EndInit();
            this.Title.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.Windows.Forms.ContextMenuStrip ContextMenuMenuTop;
        private System.Windows.Forms.ToolStripMenuItem creaGraficoAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem creaGraficoBToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem EsportaGraficoComeJpg;
        private System.Windows.Forms.ToolStripMenuItem altreOpzioniToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileJpeg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label c_Label1;
        private System.Windows.Forms.Label c_RuleNoA;
        private System.Windows.Forms.Label CTX_Manual;
        private beeUI.beeTableLayoutPanel tabella;
        private System.Windows.Forms.Label DatiSx;
        private System.Windows.Forms.Label c_RuleNoB;
        private System.Windows.Forms.Label c_Label2;
        private System.Windows.Forms.Label B_label;
        private System.Windows.Forms.Label A_label;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label TitleRight;
        private DevComponents.DotNetBar.PanelEx Title;
        private System.Windows.Forms.DataVisualization.Charting.Chart bc_cyberTrader;
		private System.ComponentModel.IContainer components;
    }
}

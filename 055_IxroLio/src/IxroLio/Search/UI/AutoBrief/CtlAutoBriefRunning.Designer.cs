using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;
using SearchPanels;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;

namespace IxroLio.Search.UI.AutoBrief
{
    public partial class CtlAutoBriefRunning : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblPerc;
        private System.Windows.Forms.Label lblMessage;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX;
        private DevComponents.DotNetBar.ButtonX btnStop;

        private AutoBriefRunningPrivateData _data = new AutoBriefRunningPrivateData();

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        public CtlAutoBriefRunning(CancellationTokenSource ctsCancel = null)
        {
            _data.RunCounter = 1;
            InitializeComponent();
            _data.Cancel = ctsCancel;
            lblStatus.Text = string.Empty;
            lblMessage.Text = string.Empty;
            progressBarX.Maximum = 100;
            progressBarX.Value = 0;
            progressBarX.Text = string.Empty;

            btnStop.Visible = _data.Cancel != null;
            btnStop.Click += StopClick;
        }

        public void OnStateChanged(OnRunnerStateChangedEventArgs args)
        {
            if (args == null)
                return;

            string state = CtlPayoffResultPreview.GetRunnerState(args, 264, 'č');
            if (!string.IsNullOrEmpty(state))
                lblMessage.Text = state;

            string message = ControlBinder.GetUnderlyingName(args, 563, 629);
            if (!string.IsNullOrEmpty(message))
                lblStatus.Text = message;

            if (!args.Total.HasValue || !args.Completed.HasValue)
                return;

            if (args.Total.Value == 0)
            {
                progressBarX.Value = 0;
                progressBarX.Maximum = 100;
                progressBarX.Text = string.Empty;
                return;
            }

            progressBarX.Maximum = args.Total.Value;
            progressBarX.Value = args.Completed.Value;
            double ratio = args.Completed.Value * 1d / args.Total.Value;
            progressBarX.Text = string.Format(TableLayoutHelper.ႨႰ(null, 1911054054, 3), ratio * 100d);
        }

        public void IncrementRunCounter()
        {
            _data.RunCounter++;
        }

        /// <summary>
        /// Декрементирование счетчика и завершение операции
        /// </summary>
        public bool DecrementRunCounter()
        {
            _data.RunCounter--;
            if (_data.RunCounter < 0)
                _data.RunCounter = 0;
            return _data.RunCounter == 0;
        }

        private void StopClick(object sender, EventArgs e)
        {
            btnStop.Text = StrategyEditorControl2.DecodeStringEntry(3, typeof(StrategyEditorControl2.ColumnTagSource), null, 1048178365);
            btnStop.Enabled = false;
            _data.Cancel?.Cancel();
        }

        /// <summary>
        /// <see cref="Control.Dispose()" />
        /// </summary>
        /// <param name="disposing">Dispose flag.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer

        private void InitializeComponent()
        {
            _data.Container = new PanelEx();
            _data.HeaderLayout = new beeTableLayoutPanel();
            lblStatus = new Label();
            lblMessage = new Label();
            progressBarX = new ProgressBarX();
            lblPerc = new Label();
            btnStop = new ButtonX();
            _data.Container.SuspendLayout();
            _data.HeaderLayout.SuspendLayout();
            SuspendLayout();
            // 
            // _data.Container
            // 
            _data.Container.CanvasColor = Color.Empty;
            _data.Container.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _data.Container.Controls.Add(_data.HeaderLayout);
            _data.Container.DisabledBackColor = Color.Empty;
            _data.Container.Dock = System.Windows.Forms.DockStyle.Fill;
            _data.Container.Location = new System.Drawing.Point(0, 0);
            _data.Container.Name = TableLayoutHelper.ႨႰ(null, 1911053952, 1);
            _data.Container.Size = new System.Drawing.Size(1022, 617);
            _data.Container.Style.Alignment = StringAlignment.Center;
            _data.Container.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            _data.Container.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            _data.Container.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            _data.Container.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            _data.Container.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            _data.Container.Style.GradientAngle = 90;
            _data.Container.TabIndex = 0;
            // 
            // _data.HeaderLayout
            // 
            _data.HeaderLayout.ColumnCount = 5;
            _data.HeaderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _data.HeaderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _data.HeaderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            _data.HeaderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _data.HeaderLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _data.HeaderLayout.Controls.Add(lblStatus, 1, 2);
            _data.HeaderLayout.Controls.Add(lblMessage, 1, 5);
            _data.HeaderLayout.Controls.Add(progressBarX, 1, 4);
            _data.HeaderLayout.Controls.Add(lblPerc, 1, 0);
            _data.HeaderLayout.Controls.Add(btnStop, 2, 6);
            _data.HeaderLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _data.HeaderLayout.Location = new System.Drawing.Point(0, 0);
            _data.HeaderLayout.Name = CtlDesigner.DecodeStringTable(15L, typeof(SearchResultsPanel), 192676351, 3);
            _data.HeaderLayout.RowCount = 8;
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            _data.HeaderLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            _data.HeaderLayout.Size = new System.Drawing.Size(1022, 617);
            _data.HeaderLayout.TabIndex = 0;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            _data.HeaderLayout.SetColumnSpan(lblStatus, 3);
            lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            lblStatus.Font = new Font(TableLayoutHelper.ႨႰ(null, 1911053961, 4), 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStatus.ForeColor = CtlDesigner.GetStateColor(882, 780);
            lblStatus.Location = new System.Drawing.Point(23, 246);
            lblStatus.Name = StrategyEditorControl2.DecodeStringEntry(6, typeof(FormSimpleTemplateSelection), null, 1048178397);
            lblStatus.Size = new System.Drawing.Size(976, 52);
            lblStatus.TabIndex = 0;
            lblStatus.Text = StrategyEditorControl2.DecodeStringEntry(3, typeof(CtlConversionStrategySearch.SearchState), null, 1048178308);
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            _data.HeaderLayout.SetColumnSpan(lblMessage, 3);
            lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMessage.Font = new Font(TableLayoutHelper.ႨႰ(null, 1911053966, 3), 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblMessage.ForeColor = CtlDesigner.GetStateColor(769, 895);
            lblMessage.Location = new System.Drawing.Point(23, 344);
            lblMessage.Name = SearchResultsGrid.LookupString(8, null, 231280805);
            lblMessage.Size = new System.Drawing.Size(976, 26);
            lblMessage.TabIndex = 1;
            lblMessage.Text = StrategyEditorControl2.DecodeStringEntry(1, typeof(SearchResultsGrid.ႣႰႠႳ), null, 1048178310);
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBarX
            // 
            progressBarX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _data.HeaderLayout.SetColumnSpan(progressBarX, 3);
            progressBarX.Dock = System.Windows.Forms.DockStyle.Fill;
            progressBarX.Location = new System.Drawing.Point(23, 321);
            progressBarX.Name = CtlDesigner.DecodeStringTable(7L, typeof(FormSimpleTemplateSelection.OnStartSearchDelegate), 192676335, 0);
            progressBarX.Size = new System.Drawing.Size(976, 20);
            progressBarX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            progressBarX.TabIndex = 2;
            progressBarX.Text = TableLayoutHelper.ႨႰ(null, 1911054061, 4);
            progressBarX.TextVisible = true;
            // 
            // lblPerc
            // 
            lblPerc.AutoSize = true;
            _data.HeaderLayout.SetColumnSpan(lblPerc, 3);
            lblPerc.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPerc.Font = new Font(TableLayoutHelper.ႨႰ(null, 1911053967, 2), 36F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPerc.ForeColor = Color.Gray;
            lblPerc.Location = new System.Drawing.Point(23, 0);
            lblPerc.Name = SearchMainForm.ResolveString('·', 7, 956786419, 12L);
            lblPerc.Size = new System.Drawing.Size(976, 218);
            lblPerc.TabIndex = 3;
            lblPerc.Text = CtlCollectionEditor.ResolveText(typeof(CtlSearchResultsList.ColumnSortKeys), 2121843636, null, 2);
            lblPerc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnStop
            // 
            btnStop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            btnStop.Location = new System.Drawing.Point(464, 373);
            btnStop.Name = StrategyEditorControl2.DecodeStringEntry(5, typeof(SearchResultSortControl.AddItemClosure), null, 1048178427);
            btnStop.Size = new System.Drawing.Size(94, 22);
            btnStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnStop.TabIndex = 4;
            btnStop.Text = CtlDesigner.DecodeStringTable(5L, typeof(CtlSearchResultsList.ColumnSortKeys), 192676235, 4);
            // 
            // CtlAutoBriefRunning
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_data.Container);
            Font = new Font(TableLayoutHelper.ႨႰ(null, 1911053963, 6), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            Name = CtlDesigner.DecodeStringTable(8L, typeof(CtlWizardFutureSize), 192676235, 3);
            Size = new System.Drawing.Size(1022, 617);
            _data.Container.ResumeLayout(false);
            _data.HeaderLayout.ResumeLayout(false);
            _data.HeaderLayout.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}

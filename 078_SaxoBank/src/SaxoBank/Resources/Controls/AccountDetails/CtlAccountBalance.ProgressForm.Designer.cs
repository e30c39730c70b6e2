namespace SaxoBank.Resources.Controls.AccountDetails
{
    internal sealed partial class CtlAccountBalance
    {
        internal static int ComputeTextLength<T0>(T0 text, char key, int seed) where T0 : class
        {
            return (text as string).Length;
        }

        internal static void WriteFlag<T0>(T0 writer, bool value, char key, int seed) where T0 : global::System.IO.BinaryWriter
        {
            writer.Write(value);
        }

        internal static double ComputeMaximum(double first, double second, int seed, short key)
        {
            return global::System.Math.Max(first, second);
        }

        internal static void AttachLeg<T0, T1>(T0 request, T1 leg, short key, char seed)
            where T0 : global::DataFeed.MultiLegOrderRequest
            where T1 : global::DataFeed.MultiLegSymbol
        {
            request.MultiLeg = leg;
        }

        internal sealed class AccountBalanceControls
        {
            internal global::SaxoBank.SaxoBank bank;
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.PanelEx mainPanel;
            internal beeUI.beeDoubleInput amountInput;
            internal DevComponents.Editors.IntegerInput countInput;
            internal DevComponents.DotNetBar.ExpandablePanel detailsPanel;
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label valueLabel;
            internal System.Windows.Forms.Label currencyLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx currencyCombo;
            internal beeUI.beeDoubleInput balanceInput;
            internal beeUI.beeDoubleInput marginInput;

            internal AccountBalanceControls()
            {
            }
        }
    }
}
namespace App.Streaming
{
    internal sealed class ProgressForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private int startTick;
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel layout;
        private AccountDetailsPanel.LoadingState state;

        public ProgressForm(int duration, System.Threading.CancellationTokenSource cancellation)
        {
            state = new AccountDetailsPanel.LoadingState();
            InitializeComponent();
            CreateControl();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            _ = Handle;
            string iconPath = System.IO.Path.Combine(
                System.AppDomain.CurrentDomain.BaseDirectory,
                AccountSelector.DecodeString(3, 11, 985544337, 0),
                AppHelpers.ResolveText(null, 595812564, 4, null));
            if (System.IO.File.Exists(iconPath))
            {
                Icon = new System.Drawing.Icon(iconPath);
            }
            state.progress = duration;
            state.cancellation = cancellation;
            startTick = System.Environment.TickCount;
            state.progressBar.Maximum = duration;
            state.progressBar.Value = duration;
            state.refreshTimer.Enabled = true;
        }

        private void RefreshTick(object sender, System.EventArgs e)
        {
            int elapsed = System.Environment.TickCount - startTick;
            state.progressBar.Value = System.Math.Max(state.progress - elapsed, 0);
        }

        private void CancelClick(object sender, System.EventArgs e)
        {
            System.Threading.CancellationTokenSource cancellation = state.cancellation;
            if (cancellation != null)
            {
                cancellation.Cancel();
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            state.panel = new DevComponents.DotNetBar.PanelEx();
            layout = new beeUI.beeTableLayoutPanel();
            state.messageLabel = new System.Windows.Forms.Label();
            state.cancelButton = new DevComponents.DotNetBar.ButtonX();
            state.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            state.refreshTimer = new System.Windows.Forms.Timer(components);
            state.panel.SuspendLayout();
            layout.SuspendLayout();
            SuspendLayout();

            state.panel.CanvasColor = System.Drawing.Color.Empty;
            state.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            state.panel.Controls.Add(layout);
            state.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(state.panel, JsonRestSerializer.LookupCachedString(1039701344, null, 1));
            state.panel.Name = JsonRestSerializer.LookupCachedString(1039701353, null, 8);
            state.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            state.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            state.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            state.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            state.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            state.panel.Style.GradientAngle = 90;

            resources.ApplyResources(layout, ComboBoxHelper.DecodeString(null, 0, 1590166849));
            layout.Controls.Add(state.messageLabel, 0, 1);
            layout.Controls.Add(state.cancelButton, 1, 5);
            layout.Controls.Add(state.progressBar, 0, 3);
            layout.Name = ComboBoxHelper.DecodeString(null, 1, 1590166848);

            resources.ApplyResources(state.messageLabel, DocumentRecord.DecodeString(151594015, null, 2));
            layout.SetColumnSpan(state.messageLabel, 3);
            state.messageLabel.Name = DocumentRecord.DecodeString(151594013, null, 0);

            state.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(state.cancelButton, JsonRestSerializer.LookupCachedString(1039701984, null, 7));
            state.cancelButton.Name = JsonRestSerializer.LookupCachedString(1039701999, null, 8);
            state.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            state.cancelButton.Click += new System.EventHandler(CancelClick);

            state.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layout.SetColumnSpan(state.progressBar, 3);
            resources.ApplyResources(state.progressBar, AccountSelector.DecodeString(5, 22, 985543411, 4));
            state.progressBar.Name = AccountSelector.DecodeString(24, 5, 985543409, 6);
            state.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            state.refreshTimer.Interval = 250;
            state.refreshTimer.Tick += new System.EventHandler(RefreshTick);

            resources.ApplyResources(this, AppHelpers.ResolveLabel(199654769, null, 6));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(state.panel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = AppHelpers.ResolveText(null, 595812577, 4, null);
            state.panel.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ResumeLayout(false);
        }
    }
}

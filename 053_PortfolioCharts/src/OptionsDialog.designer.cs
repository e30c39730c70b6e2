namespace PortfolioCharts
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    partial class OptionsDialog
    {
        private ComboBoxEx modeComboBox;

        private ButtonX okButton;

        private BloombergRateRow.ButtonPanelControls panelControls;

        protected override void Dispose( bool disposing )
        {
            if( disposing && panelControls.Components != null )
            {
                panelControls.Components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( OptionsDialog ) );
            panelControls.ButtonPanel = new PanelEx();
            panelControls.ButtonLayout = new beeUI.beeTableLayoutPanel();
            panelControls.MessageLabel = new System.Windows.Forms.Label();
            modeComboBox = new ComboBoxEx();
            okButton = new ButtonX();
            panelControls.OkButton = new ButtonX();
            panelControls.ButtonPanel.SuspendLayout();
            panelControls.ButtonLayout.SuspendLayout();
            this.SuspendLayout();

            panelControls.ButtonPanel.CanvasColor = Color.Empty;
            panelControls.ButtonPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelControls.ButtonPanel.Controls.Add( panelControls.ButtonLayout );
            panelControls.ButtonPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources( panelControls.ButtonPanel, PortfolioView2.DecodeString( 7, 5, 15, 499293654 ) );
            panelControls.ButtonPanel.Name = PortfolioView2.DecodeString( 4, 2, 0, 499293653 );
            panelControls.ButtonPanel.Style.Alignment = StringAlignment.Center;
            panelControls.ButtonPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelControls.ButtonPanel.Style.Border = eBorderType.SingleLine;
            panelControls.ButtonPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelControls.ButtonPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelControls.ButtonPanel.Style.GradientAngle = 90;

            resources.ApplyResources( panelControls.ButtonLayout, BloombergRateRow.DecodeString( 1526010984, null, 8, typeof( PortfolioPartControl.ValueSelectors ) ) );
            panelControls.ButtonLayout.Controls.Add( panelControls.MessageLabel, 1, 1 );
            panelControls.ButtonLayout.Controls.Add( modeComboBox, 2, 1 );
            panelControls.ButtonLayout.Controls.Add( okButton, 2, 3 );
            panelControls.ButtonLayout.Controls.Add( panelControls.OkButton, 3, 3 );
            panelControls.ButtonLayout.Name = BloombergRateRow.DecodeString( 1526010981, null, 5, typeof( PortfolioChartControl ) );

            resources.ApplyResources( panelControls.MessageLabel, BloombergRateRow.DecodeString( 1526010987, null, 7, typeof( PortfolioExposureChart.CalculationState ) ) );
            panelControls.MessageLabel.Name = BloombergRateRow.DecodeString( 1526010985, null, 5, typeof( PortfolioChartControl3.ThirdStrategyAccumulator ) );

            panelControls.ButtonLayout.SetColumnSpan( modeComboBox, 2 );
            modeComboBox.DisplayMember = SecurityBuilder.BuildLookupText( 998337926, 2, 5 );
            resources.ApplyResources( modeComboBox, HistogramSettingsControl.DecryptString( 10, 4, 388007601 ) );
            modeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            modeComboBox.FormattingEnabled = true;
            modeComboBox.Name = HistogramSettingsControl.DecryptString( 3, 5, 388007600 );
            modeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;

            okButton.AccessibleRole = AccessibleRole.PushButton;
            okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources( okButton, SecurityBuilder.BuildLookupText( 998338161, 5, 15 ) );
            okButton.Name = SecurityBuilder.BuildLookupText( 998338163, 7, 4 );
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;

            panelControls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            panelControls.OkButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources( panelControls.OkButton, PortfolioView2.DecodeString( 2, 3, 13, 499292590 ) );
            panelControls.OkButton.Name = PortfolioView2.DecodeString( 8, 7, 3, 499292580 );
            panelControls.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources( this, ColorReader.DecodeText( typeof( AnalysisChartControl.DelegateCache ), 11, 6, 1164518495 ) );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( panelControls.ButtonPanel );
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ControlTextResources.DecodeName( 512694864, 4L, 3, 6 );
            panelControls.ButtonPanel.ResumeLayout( false );
            panelControls.ButtonLayout.ResumeLayout( false );
            panelControls.ButtonLayout.PerformLayout();
            this.ResumeLayout( false );
        }

        [System.Security.SecuritySafeCritical]
        static OptionsDialog()
        {
            BloombergCurrencyForm.EnsureResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ExportGridToFile<T0, T1>( T1 exportData, T0 fileName, char key, int salt ) where T0 : class where T1 : galdaLio.StrategyEvaluatorSimpleGridExportData
        {
            return exportData.SaveToFile( (string)(object)fileName );
        }

        [System.Security.SecuritySafeCritical]
        internal static string DescribeMeasure( galdaLio.AnalysisMeasureType measureType, short key, char salt )
        {
            return galdaLio.AnalysisPointData.GetAnalysisMeasureString( measureType );
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowCheckBox<T0>( T0 container, bool show, int key, char salt ) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ShowCheckBox = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ClearPalette<T0>( T0 palette, int key, int salt ) where T0 : Nevron.Chart.NPalette
        {
            palette.Clear();
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetColorLuminance( System.Drawing.Color color, int key, short salt )
        {
            return calneVo.Extensions.Luminance( color );
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetButtonChecked<T0>( T0 button, bool isChecked, int key, char salt ) where T0 : DevComponents.DotNetBar.ButtonX
        {
            button.Checked = isChecked;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTitleAlignment<T0>( T0 title, System.Drawing.ContentAlignment alignment, char key, char salt ) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
        {
            title.Alignment = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetNegativeColor<T0>( T0 settings, char key, int salt ) where T0 : galdaLio.Portfolio.PortfolioViewHistoryDataSettings
        {
            return settings.NegativeColor;
        }

        [System.Security.SecuritySafeCritical]
        internal static double CalculateNetPrice<T0, T1>( T1 underlying, System.DateTime date, T0 currency, System.DateTime expiry, double price, int key, short salt ) where T0 : class where T1 : galdaLio.Underlyings.Underlying
        {
            return underlying.GetNetPrice( date, (string)(object)currency, expiry, price );
        }

        [System.Security.SecuritySafeCritical]
        internal static bool SendWindowMessage( System.Runtime.InteropServices.HandleRef handle, uint message, nint wParam, nint lParam, short key, char salt )
        {
            return beeUI.UIExtensions.SendMessage( handle, message, wParam, lParam );
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSliderMaximum<T0>( T0 slider, int maximum, char key, char salt ) where T0 : DevComponents.DotNetBar.Controls.Slider
        {
            slider.Maximum = maximum;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.DateTime GetNowAnalysisDate<T0>( T0 context, short key, int salt ) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.AtNowAnalysisDate;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryParseDouble<T0, T1>( T1 text, System.Globalization.NumberStyles styles, T0 provider, ref double value, short key, int salt ) where T0 : System.IFormatProvider where T1 : class
        {
            return double.TryParse( (string)(object)text, styles, provider, out value );
        }

        [System.Security.SecuritySafeCritical]
        internal static void ReadFromStream<T0, T1>( T1 reader, T0 stream, short key, char salt ) where T0 : System.IO.MemoryStream where T1 : System.IO.BinaryReader
        {
            calneVo.LoadSave.Read( reader, stream );
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>( T0 args, int key, int salt ) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            return args.EditControl;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool StartsWithText<T0, T1>( T1 text, T0 prefix, char key, int salt ) where T0 : class where T1 : class
        {
            return ( (string)(object)text ).StartsWith( (string)(object)prefix );
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBreakDownColors<T0>( T0 settings, System.Drawing.Color color, int key, char selector ) where T0 : galdaLio.Portfolio.PortfolioViewBreakDownSettings
        {
            switch( ( selector ^ key ) - 117 )
            {
                case 0:
                    settings.BackgroundBottomColor = color;
                    break;
                case 1:
                    settings.ForegroundColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Text.RegularExpressions.Regex GetRegex<T0>( T0 header, short key, char salt ) where T0 : galdaLio.BloombergImport.DbBloombergRatesHeader
        {
            return header.Regex;
        }

        internal sealed class ControlSet
        {
            internal VarSettingsPanel contentPanel;

            internal MontecarloSettingsPanel titleLabel;

            internal PortfolioCorrelationPanel listControl;

            internal DevComponents.DotNetBar.ButtonX cancelButton;

            internal DevComponents.DotNetBar.ButtonX applyButton;

            internal DevComponents.DotNetBar.SuperTabControl tabControl;

            internal DevComponents.DotNetBar.SuperTabItem firstTab;

            internal DevComponents.DotNetBar.SuperTabControlPanel firstTabPanel;

            internal DevComponents.DotNetBar.SuperTabItem secondTab;

            internal DevComponents.DotNetBar.SuperTabControlPanel secondTabPanel;

            internal DevComponents.DotNetBar.SuperTabControlPanel thirdTabPanel;

            internal ControlSet()
            {
            }
        }
    }
}

namespace Cointegration
{
    sealed partial class PairSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		[System.Security.SecuritySafeCritical]
		internal static System.Reflection.Assembly GetAssembly<T>(T type, int unusedA, char unusedB) where T: System.Type
		{
			return type.Assembly;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAllowDrop<T>(T control, bool value, int unusedA, short unusedB) where T: System.Windows.Forms.Control
		{
			control.AllowDrop = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void WriteValue<T>(T writer, int value, short unusedA, char unusedB) where T: System.IO.BinaryWriter
		{
			writer.Write(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatDate<T>(ref System.DateTime date, T format, char unusedA, int unusedB) where T: class
		{
			return date.ToString((string)(object)format);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsControlDisposed<T>(T control, int unusedA, short unusedB) where T: System.Windows.Forms.Control
		{
			return control.IsDisposed;
		}

		[System.Security.SecuritySafeCritical]
		internal static string UrlEncodeText<T>(T text, short unusedA, int unusedB) where T: class
		{
			return System.Web.HttpUtility.UrlEncode((string)(object)text);
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Delegate RemoveHandler<T, TD>(T source, TD value, int unusedA, short unusedB) where T: System.Delegate where TD: System.Delegate
		{
			return System.Delegate.Remove(source, value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetGridPanelName<T, TN>(T panel, TN name, int unusedA, char unusedB) where T: DevComponents.DotNetBar.SuperGrid.GridPanel where TN: class
		{
			panel.Name = (string)(object)name;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBackGradientStyle<T>(T chart, System.Windows.Forms.DataVisualization.Charting.GradientStyle style, char unusedA, int unusedB) where T: System.Windows.Forms.DataVisualization.Charting.Chart
		{
			chart.BackGradientStyle = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetLabelForeColor<T>(T labelStyle, System.Drawing.Color color, int unusedA, char unusedB) where T: System.Windows.Forms.DataVisualization.Charting.LabelStyle
		{
			labelStyle.ForeColor = color;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle GetBackHatchStyle<T>(T properties, short unusedA, short unusedB) where T: System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			return properties.BackHatchStyle;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetHeight<T>(T control, short unusedA, short unusedB) where T: System.Windows.Forms.Control
		{
			return control.Height;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetInterval<T>(T periodicity, int interval, short unusedA, char unusedB) where T: DataFeed.PeriodicityPair
		{
			periodicity.Interval = interval;
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T>(T container, int unusedA, int unusedB) where T: DevComponents.DotNetBar.ItemContainer
		{
			return container.BackgroundStyle;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PairSettingsForm));
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pgInstrument1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pInstrument1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout1 = new beeUI.beeTableLayoutPanel();
            this.lInstrument = new System.Windows.Forms.Label();
            this.lInstrument1 = new System.Windows.Forms.Label();
            this.lRatio = new System.Windows.Forms.Label();
            this.bInstrument1Browse = new DevComponents.DotNetBar.ButtonX();
            this.beRatio = new beeUI.beeDoubleInput();
            this.bOk = new DevComponents.DotNetBar.ButtonX();
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.pgInstrument2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pInstrument2 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout2 = new beeUI.beeTableLayoutPanel();
            this.lPairInstrument = new System.Windows.Forms.Label();
            this.lInstrument2 = new System.Windows.Forms.Label();
            this.lMultiple = new System.Windows.Forms.Label();
            this.bInstrument2Browse = new DevComponents.DotNetBar.ButtonX();
            this.beMultiple = new beeUI.beeDoubleInput();
            this.pRatioInstruments = new DevComponents.DotNetBar.PanelEx();
            this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.tableLayout.SuspendLayout();
            this.pgInstrument1.SuspendLayout();
            this.pInstrument1.SuspendLayout();
            this.tableLayout1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beRatio)).BeginInit();
            this.pgInstrument2.SuspendLayout();
            this.pInstrument2.SuspendLayout();
            this.tableLayout2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beMultiple)).BeginInit();
            this.pRatioInstruments.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.pgInstrument1, 1, 1);
            this.tableLayout.Controls.Add(this.bOk, 2, 4);
            this.tableLayout.Controls.Add(this.bCancel, 3, 4);
            this.tableLayout.Controls.Add(this.pgInstrument2, 1, 2);
            this.tableLayout.Name = "tableLayout";
            // 
            // pgInstrument1
            // 
            this.pgInstrument1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tableLayout.SetColumnSpan(this.pgInstrument1, 3);
            this.pgInstrument1.Controls.Add(this.pInstrument1);
            this.pgInstrument1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pgInstrument1, "pgInstrument1");
            this.pgInstrument1.Name = "pgInstrument1";
            // 
            // 
            // 
            this.pgInstrument1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pgInstrument1.Style.BackColorGradientAngle = 90;
            this.pgInstrument1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pgInstrument1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument1.Style.BorderBottomWidth = 1;
            this.pgInstrument1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pgInstrument1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument1.Style.BorderLeftWidth = 1;
            this.pgInstrument1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument1.Style.BorderRightWidth = 1;
            this.pgInstrument1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument1.Style.BorderTopWidth = 1;
            this.pgInstrument1.Style.CornerDiameter = 4;
            this.pgInstrument1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pgInstrument1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pgInstrument1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pgInstrument1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pgInstrument1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pgInstrument1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pInstrument1
            // 
            this.pInstrument1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pInstrument1.Controls.Add(this.tableLayout1);
            this.pInstrument1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pInstrument1, "pInstrument1");
            this.pInstrument1.Name = "pInstrument1";
            // 
            // 
            // 
            this.pInstrument1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pInstrument1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pInstrument1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pInstrument1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pInstrument1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pInstrument1.Style.GradientAngle = 90;
            // 
            // tableLayout1
            // 
            resources.ApplyResources(this.tableLayout1, "tableLayout1");
            this.tableLayout1.Controls.Add(this.lInstrument, 1, 1);
            this.tableLayout1.Controls.Add(this.lInstrument1, 1, 2);
            this.tableLayout1.Controls.Add(this.lRatio, 1, 3);
            this.tableLayout1.Controls.Add(this.bInstrument1Browse, 2, 1);
            this.tableLayout1.Controls.Add(this.beRatio, 2, 3);
            this.tableLayout1.Name = "tableLayout1";
            // 
            // lInstrument
            // 
            resources.ApplyResources(this.lInstrument, "lInstrument");
            this.lInstrument.Name = "lInstrument";
            // 
            // lInstrument1
            // 
            resources.ApplyResources(this.lInstrument1, "lInstrument1");
            this.tableLayout1.SetColumnSpan(this.lInstrument1, 3);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.lInstrument1, DevComponents.DotNetBar.eAmbientSettings.All);
            this.lInstrument1.ForeColor = System.Drawing.Color.Yellow;
            this.lInstrument1.Name = "lInstrument1";
            // 
            // lRatio
            // 
            resources.ApplyResources(this.lRatio, "lRatio");
            this.lRatio.Name = "lRatio";
            // 
            // bInstrument1Browse
            // 
            this.bInstrument1Browse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bInstrument1Browse, "bInstrument1Browse");
            this.bInstrument1Browse.Name = "bInstrument1Browse";
            this.bInstrument1Browse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bInstrument1Browse.Click += new System.EventHandler(this.bInstrument1Browse_Click);
            // 
            // beRatio
            // 
            this.beRatio.AutoSetDisplayFormat = true;
            this.beRatio.AutoSetIncrement = false;
            // 
            // 
            // 
            this.beRatio.BackgroundStyle.Class = "DateTimeInputBackground";
            this.beRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beRatio.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.beRatio.DisplayFormat = "0.####";
            resources.ApplyResources(this.beRatio, "beRatio");
            this.beRatio.Increment = 1D;
            this.beRatio.Name = "beRatio";
            this.beRatio.ShowUpDown = true;
            this.beRatio.Value = 1D;
            this.beRatio.ValueChangedTrigger = DevComponents.Editors.eTriggerType.AsYouType;
            // 
            // bOk
            // 
            this.bOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bOk, "bOk");
            this.bOk.Name = "bOk";
            this.bOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bOk.Click += new System.EventHandler(this.GSN_Ok_button_buttonTestConfig_Click);
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // pgInstrument2
            // 
            this.pgInstrument2.CanvasColor = System.Drawing.SystemColors.Control;
            this.pgInstrument2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tableLayout.SetColumnSpan(this.pgInstrument2, 3);
            this.pgInstrument2.Controls.Add(this.pInstrument2);
            this.pgInstrument2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pgInstrument2, "pgInstrument2");
            this.pgInstrument2.Name = "pgInstrument2";
            // 
            // 
            // 
            this.pgInstrument2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pgInstrument2.Style.BackColorGradientAngle = 90;
            this.pgInstrument2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pgInstrument2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument2.Style.BorderBottomWidth = 1;
            this.pgInstrument2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pgInstrument2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument2.Style.BorderLeftWidth = 1;
            this.pgInstrument2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument2.Style.BorderRightWidth = 1;
            this.pgInstrument2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgInstrument2.Style.BorderTopWidth = 1;
            this.pgInstrument2.Style.CornerDiameter = 4;
            this.pgInstrument2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pgInstrument2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pgInstrument2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pgInstrument2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pgInstrument2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pgInstrument2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pInstrument2
            // 
            this.pInstrument2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pInstrument2.Controls.Add(this.tableLayout2);
            this.pInstrument2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pInstrument2, "pInstrument2");
            this.pInstrument2.Name = "pInstrument2";
            // 
            // 
            // 
            this.pInstrument2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pInstrument2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pInstrument2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pInstrument2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pInstrument2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pInstrument2.Style.GradientAngle = 90;
            // 
            // tableLayout2
            // 
            resources.ApplyResources(this.tableLayout2, "tableLayout2");
            this.tableLayout2.Controls.Add(this.lPairInstrument, 1, 1);
            this.tableLayout2.Controls.Add(this.lInstrument2, 1, 2);
            this.tableLayout2.Controls.Add(this.lMultiple, 1, 3);
            this.tableLayout2.Controls.Add(this.bInstrument2Browse, 2, 1);
            this.tableLayout2.Controls.Add(this.beMultiple, 2, 3);
            this.tableLayout2.Name = "tableLayout2";
            // 
            // lPairInstrument
            // 
            resources.ApplyResources(this.lPairInstrument, "lPairInstrument");
            this.lPairInstrument.Name = "lPairInstrument";
            // 
            // lInstrument2
            // 
            resources.ApplyResources(this.lInstrument2, "lInstrument2");
            this.tableLayout2.SetColumnSpan(this.lInstrument2, 3);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.lInstrument2, DevComponents.DotNetBar.eAmbientSettings.All);
            this.lInstrument2.ForeColor = System.Drawing.Color.Yellow;
            this.lInstrument2.Name = "lInstrument2";
            // 
            // lMultiple
            // 
            resources.ApplyResources(this.lMultiple, "lMultiple");
            this.lMultiple.Name = "lMultiple";
            // 
            // bInstrument2Browse
            // 
            this.bInstrument2Browse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.bInstrument2Browse, "bInstrument2Browse");
            this.bInstrument2Browse.Name = "bInstrument2Browse";
            this.bInstrument2Browse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bInstrument2Browse.Click += new System.EventHandler(this.bInstrument2Browse_Click);
            // 
            // beMultiple
            // 
            this.beMultiple.AutoSetDisplayFormat = true;
            this.beMultiple.AutoSetIncrement = false;
            // 
            // 
            // 
            this.beMultiple.BackgroundStyle.Class = "DateTimeInputBackground";
            this.beMultiple.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beMultiple.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.beMultiple.DisplayFormat = "0.####";
            resources.ApplyResources(this.beMultiple, "beMultiple");
            this.beMultiple.Increment = 1D;
            this.beMultiple.Name = "beMultiple";
            this.beMultiple.ShowUpDown = true;
            this.beMultiple.Value = 1D;
            this.beMultiple.ValueChangedTrigger = DevComponents.Editors.eTriggerType.AsYouType;
            // 
            // pRatioInstruments
            // 
            this.pRatioInstruments.CanvasColor = System.Drawing.SystemColors.Control;
            this.pRatioInstruments.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pRatioInstruments.Controls.Add(this.tableLayout);
            this.pRatioInstruments.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pRatioInstruments, "pRatioInstruments");
            this.pRatioInstruments.Name = "pRatioInstruments";
            // 
            // 
            // 
            this.pRatioInstruments.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pRatioInstruments.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pRatioInstruments.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pRatioInstruments.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pRatioInstruments.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pRatioInstruments.Style.GradientAngle = 90;
            // 
            // PairSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pRatioInstruments);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PairSettingsForm";
            this.tableLayout.ResumeLayout(false);
            this.pgInstrument1.ResumeLayout(false);
            this.pInstrument1.ResumeLayout(false);
            this.tableLayout1.ResumeLayout(false);
            this.tableLayout1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beRatio)).EndInit();
            this.pgInstrument2.ResumeLayout(false);
            this.pInstrument2.ResumeLayout(false);
            this.tableLayout2.ResumeLayout(false);
            this.tableLayout2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beMultiple)).EndInit();
            this.pRatioInstruments.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private beeUI.beeTableLayoutPanel tableLayout1;
        private System.Windows.Forms.Label lInstrument;
        private System.Windows.Forms.Label lInstrument1;
        private System.Windows.Forms.Label lRatio;
        private beeUI.beeTableLayoutPanel tableLayout2;
        private System.Windows.Forms.Label lInstrument2;
        private DevComponents.DotNetBar.PanelEx pInstrument1;
        private beeUI.beeDoubleInput beRatio;
        private beeUI.beeDoubleInput beMultiple;
        private DevComponents.DotNetBar.Controls.GroupPanel pgInstrument1;
        private DevComponents.DotNetBar.Controls.GroupPanel pgInstrument2;
        private DevComponents.DotNetBar.ButtonX bInstrument1Browse;
        private DevComponents.DotNetBar.ButtonX bOk;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.PanelEx pInstrument2;
        private System.Windows.Forms.Label lPairInstrument;
        private System.Windows.Forms.Label lMultiple;
        private DevComponents.DotNetBar.ButtonX bInstrument2Browse;
        private DevComponents.DotNetBar.PanelEx pRatioInstruments;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
    }
}

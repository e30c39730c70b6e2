/*
 * A WinForms user control that shows a captioned numeric input with up/down buttons inside a
 * styled panel. The constructor can preset the input, but CurrentValue takes the input's value
 * only when RefreshValue is called.
 */
using System.Windows.Forms;

namespace Charting
{
	internal sealed class SelectChartControl : UserControl
	{
		public SelectChartControl()
		{
			this.InitializeComponent();
		}

		public SelectChartControl(System.Drawing.Color color, int firstValue, int secondValue, bool flag, System.Drawing.Font font = null, double? initialValue = null, bool firstOption = false, global::System.Collections.Generic.List<double> values = null, bool secondOption = false, bool thirdOption = false)
		{
			this.InitializeComponent();
			// CurrentValue stays 0.0 even when initialValue presets the input, until RefreshValue
			// copies the input across.
			this.CurrentValue = 0.0;
			if (initialValue != null)
			{
				double value = initialValue.Value;
				this.controls.Input.Value = value;
			}
		}

		public void RefreshValue()
		{
			// Callers should call this before reading CurrentValue, because the field does not
			// follow edits to the input.
			this.CurrentValue = this.controls.Input.Value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SelectChartControl));
			this.controls.TableLayout = new beeUI.beeTableLayoutPanel();
			this.controls.CaptionLabel = new global::System.Windows.Forms.Label();
			this.controls.Panel = new global::DevComponents.DotNetBar.PanelEx();
			this.controls.Input = new beeUI.beeDoubleInput();
			this.controls.TableLayout.SuspendLayout();
			this.controls.Panel.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.controls.Input).BeginInit();
			base.SuspendLayout();
			this.controls.TableLayout.BackColor = global::beeChart.Resources.frmSelectChartGroup.GetColor(645, 708);
			componentResourceManager.ApplyResources(this.controls.TableLayout, ColorSettingsPanel.ResolveString(null, typeof(ExpertChartPanel.ExpertListLoader), 1102898402, 4));
			this.controls.TableLayout.Controls.Add(this.controls.CaptionLabel, 1, 1);
			this.controls.TableLayout.Controls.Add(this.controls.Input, 3, 1);
			this.controls.TableLayout.Name = ColorSettingsPanel.ResolveString(null, typeof(global::NumberHelper.ScriptKey), 1102898406, 0);
			componentResourceManager.ApplyResources(this.controls.CaptionLabel, ResourceKeys.GetString('~', 2032217602, 6));
			this.controls.CaptionLabel.Name = ResourceKeys.GetString('\u0082', 2032217601, 5);
			this.controls.Panel.CanvasColor = ChartSettingsForm.GetFallbackColor(926, 996);
			this.controls.Panel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.controls.Panel.Controls.Add(this.controls.TableLayout);
			this.controls.Panel.DisabledBackColor = System.Drawing.Color.Empty;
			componentResourceManager.ApplyResources(this.controls.Panel, ParameterInputDialog.ResolveText(1857343718, typeof(global::beeChart.ctlChart2.OnGetTwitterStatusDelegate), 0));
			this.controls.Panel.Name = ParameterInputDialog.ResolveText(1857343714, typeof(global::beeChart.ctlChart2.ChartKey), 4);
			this.controls.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.controls.Panel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.controls.Panel.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.controls.Panel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.controls.Panel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.controls.Panel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.controls.Panel.Style.GradientAngle = 90;
			this.controls.Input.BackgroundStyle.Class = global::beeChart.ctlStrategySettingsBrokerCosts.GetString(5, 376259033, 3, 'w');
			this.controls.Input.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.controls.Input.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
			this.controls.Input.DisplayFormat = ColorSettingsPanel.ResolveString(null, typeof(global::BacktestRunnerBase.DisplayFormatKey), 1102898349, 1);
			componentResourceManager.ApplyResources(this.controls.Input, ParameterInputDialog.ResolveText(1857343698, typeof(BacktestRunner.ChartValidator), 1));
			this.controls.Input.Increment = 1.0;
			this.controls.Input.Name = ParameterInputDialog.ResolveText(1857343696, typeof(global::beeChart.ctlChart2.OnGetActiveChartDelegate), 3);
			this.controls.Input.ShowUpDown = true;
			componentResourceManager.ApplyResources(this, ParameterInputDialog.ResolveText(1857343625, typeof(global::beeChart.Resources.chartSignal), 8));
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.controls.Panel);
			this.DoubleBuffered = true;
			base.Name = global::beeChart.ctlStrategySettingsBrokerCosts.GetString(15, 376259071, 5, 'x');
			this.controls.TableLayout.ResumeLayout(false);
			this.controls.TableLayout.PerformLayout();
			this.controls.Panel.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.controls.Input).EndInit();
			base.ResumeLayout(false);
		}

		public double CurrentValue;

		private global::System.ComponentModel.IContainer components;

		private global::beeChart.Resources.frmSelectChart.ChartControlSet controls;
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace App.OptionInfo
{
	internal sealed partial class PortfolioHistoryPanel
	{
		private DevComponents.DotNetBar.PanelEx panelFutures;
		private IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor.PortfolioHistoryEditorForm historyEditor = new IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor.PortfolioHistoryEditorForm();

		/// <summary>
		/// Fills the panel with one expandable block per future of the selection.
		/// </summary>
		/// <param name="strategyChangedArgs">Selection whose futures are shown</param>
		public void LoadFutureBlocks(DataFeed.SymbolSelection strategyChangedArgs)
		{
			if (
				strategyChangedArgs == null ||
				strategyChangedArgs.FuturesData == null ||
				strategyChangedArgs.FuturesData.Count < 1
			)
			{
				return;
			}

			int panelContainerHeight = 0;

			foreach (DataFeed.FuturesSymbol symbol in strategyChangedArgs.FuturesData)
			{
				UserControl control = new DataFeed.ctlInfoFutureBlock();

				control.Dock = DockStyle.Fill;
				(control as DataFeed.ctlInfoFutureBlock).LoadFuture(strategyChangedArgs, symbol);

				Panel infoFutureBlockContainer = new System.Windows.Forms.Panel();

				infoFutureBlockContainer.BackColor = Color.Transparent;
				infoFutureBlockContainer.Dock = DockStyle.Top;
				infoFutureBlockContainer.Padding = new System.Windows.Forms.Padding(8);

				DevComponents.DotNetBar.ExpandablePanel expandableLoadedContract =
					new DevComponents.DotNetBar.ExpandablePanel();

				expandableLoadedContract.Dock = DockStyle.Fill;
				expandableLoadedContract.CanvasColor = SystemColors.Control;
				expandableLoadedContract.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
				expandableLoadedContract.HideControlsWhenCollapsed = true;

				expandableLoadedContract.Style.Alignment = StringAlignment.Center;
				expandableLoadedContract.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				expandableLoadedContract.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
				expandableLoadedContract.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
				expandableLoadedContract.Style.GradientAngle = 90;

				expandableLoadedContract.TitleStyle.Alignment = StringAlignment.Center;
				expandableLoadedContract.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				expandableLoadedContract.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
				expandableLoadedContract.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
				expandableLoadedContract.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
				expandableLoadedContract.TitleStyle.GradientAngle = 90;

				( expandableLoadedContract ).TitleText = ( control as DataFeed.ctlInfoFutureBlock ).Title;
				( expandableLoadedContract ).Expanded = true;

				infoFutureBlockContainer.Controls.Add(expandableLoadedContract);
				this.panelFutures.Controls.Add(infoFutureBlockContainer);

				expandableLoadedContract.Controls.Add(control as DataFeed.ctlInfoFutureBlock);
				Size controlSize = expandableLoadedContract.ClientSize;

				int controlHeight = controlSize.Height;
				int controlOffset = (control as DataFeed.ctlInfoFutureBlock).IdealHeight-controlHeight + 24;

				infoFutureBlockContainer.Height += controlOffset;
				panelContainerHeight += infoFutureBlockContainer.Height;
			}

			this.panelFutures.AutoScrollMinSize = new Size(300, panelContainerHeight + 8);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.historyEditor.components != null)) 
			{
				this.historyEditor.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.panelFutures = new DevComponents.DotNetBar.PanelEx();
			this.SuspendLayout();
			// 
			// panelFutures
			// 
			this.panelFutures.CanvasColor = System.Drawing.Color.Empty;
			this.panelFutures.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelFutures.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelFutures.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFutures.Location = new System.Drawing.Point(0, 0);
			this.panelFutures.Name = "Ⴓ";
			this.panelFutures.Size = new System.Drawing.Size(934, 510);
			this.panelFutures.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelFutures.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelFutures.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelFutures.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelFutures.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelFutures.Style.GradientAngle = 90;
			this.panelFutures.TabIndex = 0;
			// 
			// PortfolioHistoryPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelFutures);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Ⴍ۪ۗ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "IxroLio.UI.Controls.ctlPortfolioHistoryDataChart";
			this.Size = new System.Drawing.Size(934, 510);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using beeUI;
using TelvaLio;
using TelvaLio.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace OrderEntry
{
	internal sealed class BalancesGridControl : UserControl
	{
		private IContainer components;

		private PanelEx panel;

		private beeSuperGrid grid;

		private GridColumn nameColumn;

		private GridColumn valueColumn;

		public BalancesGridControl(BalancesResponse e)
		{
			InitializeComponent();
			// Grid takes the control's font so rows scale with the form.
			grid.Font = Font;
			// Null or empty input leaves the grid with only its columns and no rows;
			// Begin/EndDataUpdate is skipped, so no update is left open.
			if (e == null || e.balancesCollection == null || e.balancesCollection.balances == null || e.balancesCollection.balances.Length < 1)
			{
				return;
			}
			// Rows are added inside one data update so the grid redraws once, after EndDataUpdate.
			grid.PrimaryGrid.BeginDataUpdate();
			grid.PrimaryGrid.Rows.Clear();
			object[] balances = e.balancesCollection.balances;
			for (int i = 0; i < balances.Length; i++)
			{
				// Entries that are not BalanceModel are skipped silently.
				if (balances[i] is BalanceModel balanceModel)
				{
					// Each BalanceModel adds four rows in a fixed order, so a collection holding
					// several models repeats the same four labels; a missing amount shows as zero
					// via GetValueOrDefault.
					AddRow(StringDecoder.DecodeString(1830014533, 7, 23), DataBlobAttribute.FormatCurrency(balanceModel.assetsTotalValue.GetValueOrDefault(), e.balancesCollection.currency, '¾', 170));
					AddRow(AssemblyResolverAttribute.DecodeString(612441081, 'Ë', 7), DataBlobAttribute.FormatCurrency(balanceModel.availableSpendingLimit.GetValueOrDefault(), e.balancesCollection.currency, 'ɡ', 629));
					AddRow(BririRioParametersPanel.ResolveString(5, 997148018, 13), DataBlobAttribute.FormatCurrency(balanceModel.cashBalance.GetValueOrDefault(), e.balancesCollection.currency, 'ʹ', 864));
					AddRow(StringDecoder.DecodeString(1830014894, 3, 26), balanceModel.portfolioValue.GetValueOrDefault().ToCurrencyString(e.balancesCollection.currency));
				}
			}
			grid.PrimaryGrid.EndDataUpdate();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void AddRow(string e, object m)
		{
			GridRow item = new GridRow(e, m);
			grid.PrimaryGrid.Rows.Add(item);
		}

		protected override void Dispose(bool e)
		{
			if (e && components != null)
			{
				components.Dispose();
			}
			base.Dispose(e);
		}

		private void InitializeComponent()
		{
			panel = new PanelEx();
			grid = new beeSuperGrid();
			nameColumn = new GridColumn();
			valueColumn = new GridColumn();
			panel.SuspendLayout();
			SuspendLayout();
			panel.CanvasColor = DialogHelpers.GetStateColor(161, 177);
			panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panel.Controls.Add(grid);
			panel.DisabledBackColor = Color.Empty;
			panel.Dock = DockStyle.Fill;
			panel.Font = new Font(AssemblyResolverAttribute.DecodeString(612441072, 'v', 5), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			panel.Location = new Point(0, 0);
			panel.Name = NewOrderRequest.LookupString(2061515093, '\u0099', 1, 4L);
			panel.Size = new Size(748, 450);
			panel.Style.Alignment = StringAlignment.Center;
			panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panel.Style.Border = eBorderType.SingleLine;
			panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panel.Style.GradientAngle = 90;
			panel.TabIndex = 6;
			grid.Dock = DockStyle.Fill;
			OrderEntryPanel.SetExpandButtonType(grid, ExpandButtonType.NotSet, 544, 539);
			grid.LicenseKey = BririRioParametersPanel.ResolveString(3, 997148564, 4);
			grid.Location = new Point(0, 0);
			grid.Name = BririRioParametersPanel.ResolveString(5, 997147907, 15);
			grid.PrimaryGrid.AllowEdit = false;
			grid.PrimaryGrid.AllowRowHeaderResize = true;
			grid.PrimaryGrid.AllowRowResize = true;
			grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			grid.PrimaryGrid.Columns.Add(nameColumn);
			grid.PrimaryGrid.Columns.Add(valueColumn);
			grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
			grid.PrimaryGrid.FilterLevel = FilterLevel.None;
			grid.PrimaryGrid.GroupByRow.WatermarkText = NewOrderRequest.LookupString(2061515376, 'G', 5, 13L);
			grid.PrimaryGrid.MultiSelect = false;
			grid.PrimaryGrid.ReadOnly = true;
			grid.PrimaryGrid.RowHeaderIndexOffset = 1;
			grid.PrimaryGrid.RowHeaderWidth = 40;
			grid.PrimaryGrid.ShowCheckBox = false;
			grid.PrimaryGrid.ShowDropShadow = false;
			grid.PrimaryGrid.ShowRowGridIndex = true;
			grid.PrimaryGrid.ShowTreeButton = false;
			grid.Size = new Size(748, 450);
			grid.TabIndex = 1;
			grid.Text = StringDecoder.DecodeString(1830014908, 7, 7);
			nameColumn.AllowEdit = false;
			nameColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			nameColumn.ColumnSortMode = ColumnSortMode.None;
			nameColumn.HeaderText = AssemblyResolverAttribute.DecodeString(612441054, '\t', 7);
			nameColumn.Name = AssemblyResolverAttribute.DecodeStringKeyed(3, '\u000E', 197283552, null);
			nameColumn.ReadOnly = true;
			nameColumn.SortIndicator = SortIndicator.None;
			valueColumn.AllowEdit = false;
			valueColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			valueColumn.ColumnSortMode = ColumnSortMode.None;
			valueColumn.HeaderText = StringDecoder.DecodeString(1830014859, 0, 6);
			valueColumn.Name = AssemblyResolverAttribute.DecodeString(612441028, 'ö', 4);
			valueColumn.ReadOnly = true;
			valueColumn.SortIndicator = SortIndicator.None;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(panel);
			base.Name = StringDecoder.DecodeString(1830014859, 8, 29);
			base.Size = new Size(748, 450);
			panel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}

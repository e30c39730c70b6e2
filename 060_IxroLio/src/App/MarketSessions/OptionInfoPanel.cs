/*
 * Hosts an option-information view supplied by a market data feed, and also carries a set of
 * static gated accessors plus a field holder for chart elements. LoadOptionInfo resolves the
 * symbol's feed, asks it for a control and docks that control inside the inner panel created by
 * InitializeComponent. Each static helper XORs its check and key arguments and compares the result
 * with a fixed constant. On a match it reads or writes one member of a grid, chart, trading or
 * editor object; otherwise it returns a fixed fallback or does nothing.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using galdaLio;
using beeUI;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace App.MarketSessions
{
	internal sealed class OptionInfoPanel : UserControl
	{
		/// <summary>
		/// Created by InitializeComponent from the constructor, so it exists before LoadOptionInfo
		/// adds children to it.
		/// </summary>
		private PanelEx _pnlMain;

		public OptionInfoPanel()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Returns without effect when the symbol, its OptionsData, the resolved feed or the
		/// returned control fails its check. Earlier children of the panel are not removed here.
		/// </summary>
		public void LoadOptionInfo(SymbolSelection symbol)
		{
			if (symbol == null)
				return;
			if (symbol.OptionsData == null)
				return;
			var dataFeed = IxroLio.UI.AbstractPartControl.GetDataFeed(symbol.DataFeed, 1010, 938);
			// The type test is also false for null, so a missing feed ends the call.
			if (!(dataFeed is IDataFeed))
				return;
			var optionInfoControl = ((IDataFeed)dataFeed).GetOptionInfoControl(symbol);
			// A null control fails this test too, so nothing is added in that case.
			if (!(optionInfoControl is UserControl))
				return;
			optionInfoControl.Dock = DockStyle.Fill;
			this._pnlMain.Controls.Add(optionInfoControl);
		}

		/// <summary>
		/// Only a true disposing argument releases the holder's components; the base class is
		/// disposed in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this._components.Components != null)
				{
					this._components.Components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this._pnlMain = new PanelEx();
            this.SuspendLayout();
            // 
            // _pnlMain
            // 
            this._pnlMain.CanvasColor = System.Drawing.Color.Empty;
            this._pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this._pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this._pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlMain.Location = new System.Drawing.Point(0, 0);
            this._pnlMain.Name = "_pnlMain";
            this._pnlMain.Size = new System.Drawing.Size(672, 418);
            this._pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._pnlMain.Style.GradientAngle = 90;
            this._pnlMain.TabIndex = 0;
            // 
            // TShortPutExercisePosition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "TShortPutExercisePosition";
            this.Size = new System.Drawing.Size(672, 418);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Initialised at declaration, so Dispose can reach Components even if LoadOptionInfo never
		/// ran.
		/// </summary>
		private IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ComponentHolder _components = new IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ComponentHolder();

        /// <summary>
        /// For example, check 70 and key 10 XOR to 76, which returns the panel's GroupByRow; any
        /// other pair returns null.
        /// </summary>
        internal static GridGroupByRow GetGroupByRow<T>(T panel, short check, int key)
            where T : GridPanel
        {
            return (key ^ check) == 76 ? panel.GroupByRow : null;
        }

        /// <summary>
        /// The result passes through object to string, so a non-string value would throw
        /// InvalidCastException.
        /// </summary>
        internal static string GetCurrencySymbol<T>(T trade, Trade.Properties property, short check, short key)
            where T : Trade
        {
            if ((key ^ check) != 106)
                return null;
            return (string)(object)trade.GetPropertyCurrencySymbol(property);
        }

        /// <summary>
        /// The XOR minus 6 picks the branch: 0 defers to the extension check, 1 is true only for
        /// infinities, and anything else is false. For example, check 4 and key 2 give 6, which
        /// selects branch 0.
        /// </summary>
        internal static bool IsValidPrice(double value, short check, char key)
        {
            switch ((key ^ check) - 6)
            {
                case 0:
                    return calneVo.Extensions.IsValidPrice(value);
                case 1:
                    return double.IsInfinity(value);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A mismatch yields default(Color), the empty color.
        /// </summary>
        internal static System.Drawing.Color GetSelectedColor<T>(T form, char check, char key)
            where T : frmColorSelection
        {
            return (key ^ check) == 27 ? form.SelectedColor : default(System.Drawing.Color);
        }

        /// <summary>
        /// At run time, underlying and optionClass must be strings or null, because both are cast
        /// through object to string.
        /// </summary>
        internal static galdaLio.Options.Option FindOption<T0, T1, T2>(T1 context, T2 underlying, T0 optionClass, OptionSeries series, double strike, DateTime expiry, char check, char key)
            where T0 : class
            where T1 : StrategyContext
            where T2 : class
        {
            if ((check ^ key) != 56)
                return null;
            return (galdaLio.Options.Option)context.FindOption((string)(object)underlying, (string)(object)optionClass, series, strike, expiry);
        }

        /// <summary>
        /// On a mismatch the security is left unchanged, and no error is raised.
        /// </summary>
        internal static void SetLastValue<T>(T security, double value, short check, char key)
            where T : Security
        {
            if ((check ^ key) == 64)
                security.Last = value;
        }

        internal static void SetAllowEdit<T>(T row, bool allowEdit, char check, int key)
            where T : GridRow
        {
            if ((check ^ key) == 11)
                row.AllowEdit = allowEdit;
        }

        /// <summary>
        /// A mismatch reports 1 rather than the real trade count.
        /// </summary>
        internal static int GetNumberOfTrades<T>(T trades, int check, int key)
            where T : TradeList
        {
            return (check ^ key) == 10 ? trades.NumberOfTrades : 1;
        }

        internal static double GetAxisMinimum<T>(T axis, short check, int key)
            where T : Charting.Axis
        {
            // On a mismatch, a fixed constant is returned in place of the axis minimum.
            return (check ^ key) == 57 ? axis.Minimum : 2.6221583740701737;
        }

        internal static int GetCurrencyDecimalDigits<T>(T portfolio, short check, int key)
            where T : PortfolioData
        {
            return (key ^ check) == 58 ? portfolio.CurrencyDecimalDigits : 1;
        }

        internal static StrategySettings GetStrategySettings<T>(T context, char check, short key)
            where T : StrategyContext
        {
            return (check ^ key) == 114 ? context.Settings : null;
        }

        /// <summary>
        /// On a mismatch no point is added, and 2 is returned in place of the new point's index.
        /// </summary>
        internal static int AddPoint<T>(T points, double x, double y, char check, short key)
            where T : Charting.DataPointCollection
        {
            return (check ^ key) == 52 ? points.AddXY(x, y) : 2;
        }

        internal static void SetLegendEnabled<T>(T legend, bool enabled, short check, char key)
            where T : Charting.Legend
        {
            if ((check ^ key) == 1)
                legend.Enabled = enabled;
        }

        /// <summary>
        /// A mismatch reports the decimals as equal, whatever their values.
        /// </summary>
        internal static bool AreDecimalsEqual(decimal first, decimal second, char check, int key)
        {
            return (key ^ check) == 47 ? first == second : true;
        }

        internal static void SetMinValue<T>(T input, int minValue, short check, int key)
            where T : IntegerInput
        {
            if ((key ^ check) == 111)
                input.MinValue = minValue;
        }

        /// <summary>
        /// The date is passed by ref but only read, and a mismatch yields Sunday.
        /// </summary>
        internal static DayOfWeek GetDayOfWeek(ref DateTime date, int check, int key)
        {
            return (check ^ key) == 35 ? date.DayOfWeek : DayOfWeek.Sunday;
        }

        internal static SubItemsCollection GetItems<T>(T ribbonBar, char check, char key)
            where T : RibbonBar
        {
            return (check ^ key) == 82 ? ribbonBar.Items : null;
        }

		/// <summary>
		/// A plain bag of fields for one history chart. It has no behaviour, and every field stays
		/// null or default until a caller assigns it.
		/// </summary>
		internal sealed class ChartElements
		{
            internal string Caption;
            internal Charting.Series BidSeries;
            internal Charting.Series AskSeries;
            internal Charting.Series LastSeries;
            internal Charting.Series HighSeries;
            internal Charting.Series LowSeries;
            internal Charting.Series VolumeSeries;
            internal System.Drawing.Color LineColor;
            internal LastValueMarker StartMarker;
            internal LastValueMarker EndMarker;
            internal LastValueMarker HighMarker;
            internal LastValueMarker LowMarker;
            internal LastValueMarker CurrentMarker;
            internal EventHandler ChangeHandler;
            internal Charting.Chart HistoryChart;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem PrintMenuItem;
            internal ToolStripMenuItem SettingsMenuItem;
            internal Timer RefreshTimer;
            internal ToolStripSeparator MenuSeparator;

            internal ChartElements()
            {
            }
		}
    }
}

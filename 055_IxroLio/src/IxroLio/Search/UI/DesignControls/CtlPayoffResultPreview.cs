/*
 * A user control that plots a strategy's payoff curve from a SearchResultStrategyInfo and shows
 * the price, percent change and P&L under the mouse. Setting ResultInfo arms a thread-pool timer;
 * its callback stops the timer and calls UpdateChart, which moves onto the UI thread, rebuilds the
 * payoff series and the sorted x-to-payoff table, and plots one point at the key FindNearest
 * returns for the underlying price. MouseMove only records the cursor and invalidates the chart.
 * PrePaint then maps the cursor into the inner plot area, picks a table entry and fills the bottom
 * labels, while Paint draws a value marker at the underlying price. MouseLeave resets the cursor
 * to -1 so PrePaint skips its work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Search.Engine;

namespace IxroLio.Search.UI.DesignControls
{
	public partial class CtlPayoffResultPreview : UserControl
	{
		/// <summary>
		/// Maps each plotted x value to its payoff; UpdateChart fills it alongside the payoff
		/// series, and PrePaint indexes its ascending keys by mouse position.
		/// </summary>
		private readonly SortedDictionary<double, double>	m_FitPayoffValues = new SortedDictionary<double, double>();
		private Color										m_PnlTextColorPositive;
		
		private readonly Color								m_PnlTextColorNegative;
		
		private readonly HorizontalValueMarker				m_SlidingLineMarker;
		
		private readonly Series								m_PayoffSeries;
		
		private readonly Series								m_UnderlyingSeries;
		
		private SearchResultStrategyInfo					m_ResultInfo;
		
		/// <summary>
		/// NaN whenever the mouse is not over the chart.
		/// </summary>
		private double										m_XValueAtMouse;
		
		private double										m_PayoffValueAtMouse;
		
		/// <summary>
		/// A value of -1 means no hover, which makes PrePaint return at once.
		/// </summary>
		private int											m_CurrentMouseXPosition;
		
		private int											m_CurrentMouseYPosition;
		
		/// <summary>
		/// A delay timer that Dispose sets to null; updateResult reads it into a local and checks
		/// for that null.
		/// </summary>
		private System.Threading.Timer						m_TimerResultUpdate;
		
		private IContainer									components = null;
		
		private Chart										chartPayoff;
		
		private Panel										panelBottom;
		
		private beeTableLayoutPanel							tableLayoutInfo;
		
		private Label										labelPriceCaption;
		
		private Label										labelPrice;
		
		private Label										labelChangeCaption;
		
		private Label										labelChange;
		
		private Label										labelPnLCaption;
		
		private Label										labelPnL;
		
		private PanelEx										panelMain;
		
		public CtlPayoffResultPreview()
		: base()
		{
			// These -1 and NaN values are the no-hover state that MouseLeave also restores.
			m_CurrentMouseXPosition		= -1;

			m_XValueAtMouse				= double.NaN;

			m_CurrentMouseYPosition		= -1;

			m_PayoffValueAtMouse		= double.NaN;
			
			this.InitializeComponent();
			
			this.chartPayoff.ApplyPaletteColors();

			// Series[0] is the payoff line and Series[1] the single underlying point, in the order
			// InitializeComponent adds them.
			this.m_PayoffSeries																		= this.chartPayoff.Series[0];

			this.m_UnderlyingSeries																	= this.chartPayoff.Series[1];
			
			this.chartPayoff.MouseLeave += chartPayoff_MouseLeave;
			
			this.chartPayoff.MouseMove += chartPayoff_MouseMove;
			
			this.chartPayoff.PrePaint += chartPayoff_PrePaint;
			
			this.chartPayoff.Paint += chartPayoff_Paint;

			var theme																				= new PayoffChartTemplate();
			
			theme.ApplyToChart(this.chartPayoff);
			
			// Titles[1] and Titles[2] are the symbol and price titles; alpha 32 makes them faint,
			// and they stay hidden until UpdateChart fills them.
			this.chartPayoff.Titles[1].ForeColor													= Color.FromArgb(32, theme.ForegroundColor);
			
			this.chartPayoff.Titles[2].ForeColor													= Color.FromArgb(32, theme.ForegroundColor);
			
			this.chartPayoff.Titles[2].Visible														= false;
			
			this.chartPayoff.Titles[1].Visible														= false;
			
			this.m_PayoffSeries.Color																= theme.AtExpirySeriesColor;
			
			this.m_PayoffSeries.BorderColor															= this.m_PayoffSeries.Color;
			
			this.m_UnderlyingSeries.Color															= theme.UnderlyingColor;
			
			this.m_UnderlyingSeries.BorderColor														= this.m_UnderlyingSeries.Color;
			
			this.m_UnderlyingSeries.MarkerBorderColor												= this.m_UnderlyingSeries.Color;
			
			this.m_UnderlyingSeries.MarkerColor														= this.m_UnderlyingSeries.Color;
			
			// StripLines[0] is the single strip line added in InitializeComponent.
			this.chartPayoff.ChartAreas[0].AxisY2.StripLines[0].BorderColor							= theme.ForegroundColor;

			this.panelBottom.BackColor																= this.chartPayoff.BackColor;
			
			var generator = StyleManager.MetroColorGeneratorParameters;
			
			int iLuminance																			= generator.CanvasColor.Luminance();
			
			// A canvas luminance above 127 counts as light and gets the darker Green/Red;
			// otherwise the lighter PaleGreen/Coral suit a dark background.
			this.m_PnlTextColorPositive																= iLuminance > 127 ? Color.Green : Color.PaleGreen;
			
			this.m_PnlTextColorNegative																= iLuminance > 127 ? Color.Red : Color.Coral;

			this.m_SlidingLineMarker																= new HorizontalValueMarker(this.chartPayoff.ChartAreas[0].AxisX, AxisType.Primary, theme.UnderlyingColor, "");

			// Infinite due time and period keep it idle until ResultInfo is set.
			this.m_TimerResultUpdate																= new System.Threading.Timer(updateResult, null, Timeout.Infinite, Timeout.Infinite);
		}

		/// <summary>
		/// Gets/sets the strategy result shown in the preview
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchResultStrategyInfo ResultInfo
		{
			get
			{
				return m_ResultInfo;
			}
			
			set
			{
				m_ResultInfo = value;
				
				// Each set restarts the 250 ms delay, so rapid sets lead to one update after the
				// last. The callback stops the timer on its first run, so the period does not
				// repeat it.
				m_TimerResultUpdate.Change(250, 250);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing the timer and clearing the field makes a late callback see null or hit
				// ObjectDisposedException.
				if (m_TimerResultUpdate != null)
				{
					m_TimerResultUpdate.Dispose();
					
					m_TimerResultUpdate = null;
				}
				
				if (components != null)
				{
					components.Dispose();

					components = null;
				}
			}
			
			base.Dispose(disposing);
		}

		private void chartPayoff_PrePaint(object sender, ChartPaintEventArgs e)
		{
			try
			{
				// With no hover or no result, the labels keep their last text.
				if (m_CurrentMouseXPosition < 0 || this.m_ResultInfo == null)
				{
					return;
				}

				ChartArea chartArea																	= this.chartPayoff.ChartAreas[0];

				Size chartSize																		= this.chartPayoff.ClientSize;

				// Position is a percentage of the chart's client size and InnerPlotPosition a
				// percentage of the chart area. For example, a 933 px chart with the area at X 0,
				// width 100 and the inner plot at X 10, width 80 gives left 93.3 and width 746.4.
				double dPaintLocationX																= chartArea.Position.X * chartSize.Width / 100d;

				double dChartAreaWidth																= chartArea.Position.Width * chartSize.Width / 100d;

				double dInnerLocationX																= chartArea.InnerPlotPosition.X * dChartAreaWidth / 100d;

				double dInnerWidth																	= chartArea.InnerPlotPosition.Width * dChartAreaWidth / 100d;

				double dLeftLocation																= dPaintLocationX + dInnerLocationX;

				double dRightLocation																= dLeftLocation + dInnerWidth;

				// Skips when the cursor is outside the inner plot; the width check also guards the
				// division below.
				if (m_CurrentMouseXPosition < dLeftLocation || m_CurrentMouseXPosition > dRightLocation || dInnerWidth < double.Epsilon)
				{
					return;
				}

				var keys																			= this.m_FitPayoffValues.Keys.ToArray();

				// Returns when the table is empty or the key snapshot's length differs from the
				// live count.
				if (keys.Length != m_FitPayoffValues.Count || keys.Length == 0)
				{
					return;
				}

				// The index is the cursor's fraction across the inner width times the key count.
				// With 100 keys and the cursor 373.2 px into a 746.4 px plot, it is 50. At the
				// right edge it reaches keys.Length, so the clamp keeps it at the last key.
				int iCalcIndex																		= (int)Math.Round(keys.Length * (m_CurrentMouseXPosition - dLeftLocation) / dInnerWidth);

				iCalcIndex																			= Math.Min(Math.Max(iCalcIndex, 0), keys.Length - 1);
				
				try
				{
					this.m_XValueAtMouse															= keys[iCalcIndex];
				}
				catch
				{
					return;
				}

				if (!m_FitPayoffValues.TryGetValue(this.m_XValueAtMouse, out this.m_PayoffValueAtMouse))
				{
					this.m_PayoffValueAtMouse														= double.NaN;
				}

				double dChangePercent																= 0d;

				if (Math.Abs(this.m_ResultInfo.UnderlyingPrice) > double.Epsilon)
				{
					// This is the percent from the underlying price: x 105 against a price of 100
					// gives 5. It stays 0 when the price is near zero.
					dChangePercent																	= this.m_XValueAtMouse * 100d / this.m_ResultInfo.UnderlyingPrice - 100d;
				}

				this.labelPrice.Text																= this.m_XValueAtMouse.ToString(chartArea.AxisX.LabelStyle.Format, CultureInfo.CurrentCulture);

				this.labelChange.Text																= dChangePercent.ToString("#0.0#", CultureInfo.InvariantCulture) + "%";

				// Zero and negative changes both get the negative colour.
				this.labelChange.ForeColor															= dChangePercent > double.Epsilon ? this.m_PnlTextColorPositive : this.m_PnlTextColorNegative;

				// When there is no payoff, the P&L text is cleared and its colour is left as it
				// was.
				if (double.IsNaN(this.m_PayoffValueAtMouse))
				{
					this.labelPnL.Text																= string.Empty;
				}
				else
				{
					this.labelPnL.Text																= this.m_PayoffValueAtMouse.ToCurrencyString(this.m_ResultInfo.CurrencySymbol);

					this.labelPnL.ForeColor															= this.m_PayoffValueAtMouse > double.Epsilon ? this.m_PnlTextColorPositive : this.m_PnlTextColorNegative;
				}
			}
			catch (Exception err)
			{
				Logger.Iceberg.Error(err);
			}
		}
		
		private void chartPayoff_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Nothing is drawn in the designer.
				if (this.DesignMode)
				{
					return;
				}

				ChartArea chartArea																	= this.chartPayoff.ChartAreas[0];

				Size chartSize																		= this.chartPayoff.ClientSize;

				// X and Y of the rectangle are measured from the chart area's own origin, and the
				// area's top is passed separately to the marker's Paint.
				float fChartAreaWidth																= chartArea.Position.Width * chartSize.Width / 100f;
				
				float fChartAreaTop																	= chartArea.Position.Y * chartSize.Height / 100f;
				
				float fChartAreaHeight																= chartArea.Position.Height * chartSize.Height / 100f;

				float fPaintLocationX																= chartArea.InnerPlotPosition.X * fChartAreaWidth / 100f;

				float fPaintLocationXWidth															= chartArea.InnerPlotPosition.Width * fChartAreaWidth / 100f;

				float fPaintLocationY																= chartArea.InnerPlotPosition.Y * fChartAreaHeight / 100f;

				float fPaintLocationYHeight															= chartArea.InnerPlotPosition.Height * fChartAreaHeight / 100f;

				var paintRect																		= new Rectangle((int)Math.Round((double)fPaintLocationX), (int)Math.Round((double)fPaintLocationY), (int)Math.Round((double)fPaintLocationXWidth), (int)Math.Round((double)fPaintLocationYHeight));
				
				if (this.m_SlidingLineMarker != null && m_ResultInfo != null)
				{
					var strategyValue																= m_ResultInfo.UnderlyingPrice;

					// The marker is drawn only when IsValidPrice accepts the underlying price.
					if (strategyValue.IsValidPrice())
					{
						this.m_SlidingLineMarker.Paint(e.Graphics, this.Font, paintRect, strategyValue, (double)fChartAreaTop);
					}
				}

			}
			catch (Exception err)
			{
				Logger.Iceberg.Error(err);
			}
		}
		
		private void chartPayoff_MouseLeave(object sender, EventArgs e)
		{
			// No Invalidate is done here, so the labels keep their last values.
			this.m_CurrentMouseYPosition																= 
			this.m_CurrentMouseXPosition																= -1;

			this.m_XValueAtMouse																		=
			this.m_PayoffValueAtMouse																	= double.NaN;
		}
		
		private void chartPayoff_MouseMove(object sender, MouseEventArgs e)
		{
			this.m_CurrentMouseXPosition																= e.X;

			this.m_CurrentMouseYPosition																= e.Y;
			
			// Invalidating leads to PrePaint, which does the label work for the new position.
			this.chartPayoff.Invalidate();
		}

		private void updateResult(object state)
		{
			// A local copy is used because Dispose may set the field to null on the UI thread at
			// the same time.
			var timer = this.m_TimerResultUpdate;

			if (timer == null)
			{
				return;
			}

			try
			{
				// Stopping the timer prevents repeats; ObjectDisposedException means Dispose ran
				// between the null check and this call.
				timer.Change(Timeout.Infinite, Timeout.Infinite);
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			
			this.UpdateChart();
		}

		private void UpdateChart()
		{
			// Only the null and disposed checks run on the timer thread; the rest runs on the UI
			// thread.
			if (this.m_ResultInfo == null)
			{
				return;
			}

			if (this.IsDisposed || this.Disposing)
			{
				return;
			}

			// Invoke re-enters this method on the UI thread, where every check runs again.
			// Failures from a disposed control or a missing handle are ignored.
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new MethodInvoker(this.UpdateChart));
				}
				catch (ObjectDisposedException)
				{
				}
				catch (InvalidOperationException)
				{
				}

				return;
			}

			// NaN or infinite bounds would make the x step NaN or infinite.
			if (double.IsNaN(this.m_ResultInfo.PayoffXMin) || double.IsNaN(this.m_ResultInfo.PayoffXMax))
			{
				return;
			}

			if (double.IsInfinity(this.m_ResultInfo.PayoffXMin) || double.IsInfinity(this.m_ResultInfo.PayoffXMax))
			{
				return;
			}

			if (this.m_ResultInfo.PayoffYValues == null || this.m_ResultInfo.PayoffYValues.Length == 0)
			{
				return;
			}

			// One '0' is added per underlying decimal digit; the price title below reuses this
			// format.
			this.m_SlidingLineMarker.Format													= this.m_ResultInfo.UnderlyingDecimalDigits > 0 ? string.Concat("", new string('0', this.m_ResultInfo.UnderlyingDecimalDigits)) : "";

			SymbolSelection underlying														= this.m_ResultInfo.Underlying;

			this.chartPayoff.Titles[1].Text													= underlying == null ? null : underlying.Symbol;

			// The price title is a localized format string filled with the underlying price in the
			// marker's format.
			this.chartPayoff.Titles[2].Text													= string.Format(Resources.SearchUI.LocalizedString40(), this.m_ResultInfo.UnderlyingPrice.ToString(this.m_SlidingLineMarker.Format, CultureInfo.CurrentCulture));

			this.chartPayoff.Titles[2].Visible												= true;

			this.chartPayoff.Titles[1].Visible												= true;

			// Both series suspend updates before clearing, so the chart is not redrawn
			// mid-rebuild. The finally block resumes both even if the loop throws.
			this.m_PayoffSeries.Points.SuspendUpdates();

			this.m_PayoffSeries.Points.Clear();

			this.m_UnderlyingSeries.Points.SuspendUpdates();

			this.m_UnderlyingSeries.Points.Clear();

			// The table is cleared with the series so PrePaint never reads keys from an earlier
			// result.
			this.m_FitPayoffValues.Clear();

			try
			{
				double dXValue																= this.m_ResultInfo.PayoffXMin;

				// The span is split into PayoffYValues.Length steps starting at PayoffXMin, so
				// the last point lies one step below PayoffXMax; e.g. 90 to 110 with 4 values
				// gives 90, 95, 100, 105.
				double dXStep																= (this.m_ResultInfo.PayoffXMax - this.m_ResultInfo.PayoffXMin) / this.m_ResultInfo.PayoffYValues.Length;

				for (int i = 0; i < this.m_ResultInfo.PayoffYValues.Length; i++)
				{
					this.m_PayoffSeries.Points.AddXY(dXValue, this.m_ResultInfo.PayoffYValues[i]);

					// Add throws on a duplicate key, which happens when PayoffXMin equals
					// PayoffXMax and the step is zero; the catch below logs it and the finally
					// still resumes updates.
					this.m_FitPayoffValues.Add(dXValue, this.m_ResultInfo.PayoffYValues[i]);

					dXValue																	+= dXStep;
				}

				// The underlying series gets at most one point: the table key FindNearest returns
				// for the underlying price, at that key's payoff.
				double dNearestPrice														= this.m_FitPayoffValues.Keys.FindNearest(this.m_ResultInfo.UnderlyingPrice);

				double dNearestValue;

				if (!this.m_FitPayoffValues.TryGetValue(dNearestPrice, out dNearestValue))
				{
					dNearestValue															= double.NaN;
				}

				if (!double.IsNaN(dNearestValue))
				{
					this.m_UnderlyingSeries.Points.AddXY(dNearestPrice, dNearestValue);
				}

				// Axis labels get one '#' per decimal digit. PrePaint also formats labelPrice with
				// this format, and an exception above leaves the previous one in place.
				string strFormat															= "";

				if (this.m_ResultInfo.UnderlyingDecimalDigits > 0)
				{
					strFormat																= string.Concat(strFormat, "", new string('#', this.m_ResultInfo.UnderlyingDecimalDigits));
				}

				this.chartPayoff.ChartAreas[0].AxisX.LabelStyle.Format						= strFormat;
			}	
			catch (Exception err)
			{
				Logger.Iceberg.Error(err);
			}
			finally
			{
				this.m_PayoffSeries.Points.ResumeUpdates();

				this.m_UnderlyingSeries.Points.ResumeUpdates();
			}
		}

		/// <summary>
		/// This is the designer layout. The order of series and titles fixes the indexes used in
		/// the constructor and in UpdateChart. The bottom table holds caption/value pairs for
		/// price, change and P&amp;L in columns 0 to 5.
		/// </summary>
		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			StripLine stripLine1 = new StripLine();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			Title title1 = new Title();
			Title title2 = new Title();
			Title title3 = new Title();
			this.chartPayoff = new Chart();
			this.panelBottom = new Panel();
			this.tableLayoutInfo = new beeTableLayoutPanel();
			this.labelPriceCaption = new Label();
			this.labelPrice = new Label();
			this.labelPnLCaption = new Label();
			this.labelPnL = new Label();
			this.labelChangeCaption = new Label();
			this.labelChange = new Label();
			this.panelMain = new PanelEx();
			((ISupportInitialize)this.chartPayoff).BeginInit();
			this.panelBottom.SuspendLayout();
			this.tableLayoutInfo.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// chartPayoff
			// 
			this.chartPayoff.BackColor = Color.FromArgb(40, 40, 40);
			this.chartPayoff.BackGradientStyle = GradientStyle.TopBottom;
			this.chartPayoff.BackSecondaryColor = Color.FromArgb(26, 26, 26);
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.LabelStyle.ForeColor = CtlDesigner.PickColor(315, 320);
			chartArea1.AxisX.LabelStyle.Format = "";
			chartArea1.AxisX.LineColor = CtlDesigner.PickColor(524, 631);
			chartArea1.AxisX.MajorGrid.LineColor = CtlDesigner.GetStateColor(273, 400);
			chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisX.MajorTickMark.LineColor = CtlDesigner.PickColor(55, 76);
			chartArea1.AxisX.TitleFont = new Font("", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.TitleForeColor = CtlDesigner.PickColor(854, 813);
			chartArea1.AxisY2.IsLabelAutoFit = false;
			chartArea1.AxisY2.LabelStyle.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.LabelStyle.ForeColor = CtlDesigner.PickColor(651, 752);
			chartArea1.AxisY2.LineColor = CtlDesigner.PickColor(372, 271);
			chartArea1.AxisY2.MajorGrid.LineColor = CtlDesigner.GetStateColor(676, 549);
			chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisY2.MajorTickMark.LineColor = CtlDesigner.PickColor(242, 137);
			stripLine1.BackColor = CtlDesigner.PickColor(115, 8);
			stripLine1.BorderColor = CtlDesigner.PickColor(382, 261);
			chartArea1.AxisY2.StripLines.Add(stripLine1);
			chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
			chartArea1.AxisY2.TitleFont = new Font("", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY2.TitleForeColor = CtlDesigner.PickColor(324, 319);
			chartArea1.BackColor = CtlUnderlyingList.ResolveTransparentColor(585, 532);
			chartArea1.Name = "chartAreaPayoff";
			this.chartPayoff.ChartAreas.Add(chartArea1);
			this.chartPayoff.Dock = DockStyle.Fill;
			legend1.Enabled = false;
			legend1.Name = "legendPayoff";
			this.chartPayoff.Legends.Add(legend1);
			this.chartPayoff.Location = new Point(0, 0);
			this.chartPayoff.Name = "chartPayoff";
			series1.BorderColor = Color.FromArgb(253, 158, 38);
			series1.BorderWidth = 3;
			series1.ChartArea = "chartAreaPayoff";
			series1.ChartType = SeriesChartType.Line;
			series1.Color = Color.FromArgb(253, 158, 38);
			series1.Legend = "legendPayoff";
			series1.Name = "seriesPayoff";
			series1.YAxisType = AxisType.Secondary;
			series2.BorderColor = Color.FromArgb(247, 50, 70);
			series2.ChartArea = "chartAreaPayoff";
			series2.ChartType = SeriesChartType.Point;
			series2.Color = Color.FromArgb(247, 50, 70);
			series2.Legend = "legendPayoff";
			series2.MarkerBorderColor = Color.FromArgb(247, 50, 70);
			series2.MarkerBorderWidth = 4;
			series2.MarkerColor = CtlUnderlyingList.ResolveTransparentColor(519, 602);
			series2.MarkerSize = 10;
			series2.MarkerStyle = MarkerStyle.Circle;
			series2.Name = "seriesUnderlying";
			series2.YAxisType = AxisType.Secondary;
			this.chartPayoff.Series.Add(series1);
			this.chartPayoff.Series.Add(series2);
			this.chartPayoff.Size = new Size(933, 442);
			this.chartPayoff.TabIndex = 0;
			this.chartPayoff.Text = "";
			title1.Alignment = ContentAlignment.BottomLeft;
			title1.DockedToChartArea = "chartAreaPayoff";
			title1.Docking = Docking.Bottom;
			title1.Font = new Font("", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			title1.ForeColor = CtlDesigner.PickColor(307, 328);
			title1.Name = "titleStrategy";
			title1.Text = "";
			title2.Alignment = ContentAlignment.MiddleLeft;
			title2.DockedToChartArea = "chartAreaPayoff";
			title2.Font = new Font("", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			title2.ForeColor = CtlDesigner.PickColor(7, 124);
			title2.Name = "titleSymbol";
			title2.Text = "";
			title3.Alignment = ContentAlignment.MiddleLeft;
			title3.DockedToChartArea = "chartAreaPayoff";
			title3.Font = new Font("", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			title3.ForeColor = CtlDesigner.PickColor(845, 822);
			title3.Name = "titlePrice";
			title3.Text = "";
			this.chartPayoff.Titles.Add(title1);
			this.chartPayoff.Titles.Add(title2);
			this.chartPayoff.Titles.Add(title3);
			// 
			// panelBottom
			// 
			this.panelBottom.BackColor = Color.FromArgb(26, 26, 26);
			this.panelBottom.Controls.Add(this.tableLayoutInfo);
			this.panelBottom.Dock = DockStyle.Bottom;
			this.panelBottom.Location = new Point(0, 442);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new Size(933, 34);
			this.panelBottom.TabIndex = 1;
			// 
			// tableLayoutInfo
			// 
			this.tableLayoutInfo.BackColor = CtlUnderlyingList.ResolveTransparentColor(313, 356);
			this.tableLayoutInfo.ColumnCount = 6;
			this.tableLayoutInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
			this.tableLayoutInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
			this.tableLayoutInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
			this.tableLayoutInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
			this.tableLayoutInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
			this.tableLayoutInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
			this.tableLayoutInfo.Controls.Add(this.labelPriceCaption, 0, 0);
			this.tableLayoutInfo.Controls.Add(this.labelPrice, 1, 0);
			this.tableLayoutInfo.Controls.Add(this.labelPnLCaption, 4, 0);
			this.tableLayoutInfo.Controls.Add(this.labelPnL, 5, 0);
			this.tableLayoutInfo.Controls.Add(this.labelChangeCaption, 2, 0);
			this.tableLayoutInfo.Controls.Add(this.labelChange, 3, 0);
			this.tableLayoutInfo.Dock = DockStyle.Fill;
			this.tableLayoutInfo.Location = new Point(0, 0);
			this.tableLayoutInfo.Name = "tableLayoutInfo";
			this.tableLayoutInfo.RowCount = 2;
			this.tableLayoutInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.tableLayoutInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutInfo.Size = new Size(933, 34);
			this.tableLayoutInfo.TabIndex = 0;
			// 
			// labelPriceCaption
			// 
			this.labelPriceCaption.AutoSize = true;
			this.labelPriceCaption.Dock = DockStyle.Fill;
			this.labelPriceCaption.Location = new Point(3, 0);
			this.labelPriceCaption.Name = "labelPriceCaption";
			this.labelPriceCaption.Size = new Size(152, 28);
			this.labelPriceCaption.TabIndex = 0;
			this.labelPriceCaption.Text = "";
			this.labelPriceCaption.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelPrice
			// 
			this.labelPrice.AutoSize = true;
			this.labelPrice.Dock = DockStyle.Fill;
			this.labelPrice.Location = new Point(161, 0);
			this.labelPrice.Name = "labelPrice";
			this.labelPrice.Size = new Size(152, 28);
			this.labelPrice.TabIndex = 1;
			this.labelPrice.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelPnLCaption
			// 
			this.labelPnLCaption.AutoSize = true;
			this.labelPnLCaption.Dock = DockStyle.Fill;
			this.labelPnLCaption.Location = new Point(617, 0);
			this.labelPnLCaption.Name = "labelPnLCaption";
			this.labelPnLCaption.Size = new Size(152, 28);
			this.labelPnLCaption.TabIndex = 2;
			this.labelPnLCaption.Text = "";
			this.labelPnLCaption.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelPnL
			// 
			this.labelPnL.AutoSize = true;
			this.labelPnL.Dock = DockStyle.Fill;
			this.labelPnL.Location = new Point(775, 0);
			this.labelPnL.Name = "labelPnL";
			this.labelPnL.Size = new Size(155, 28);
			this.labelPnL.TabIndex = 3;
			this.labelPnL.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelChangeCaption
			// 
			this.labelChangeCaption.AutoSize = true;
			this.labelChangeCaption.Dock = DockStyle.Fill;
			this.labelChangeCaption.Location = new Point(319, 0);
			this.labelChangeCaption.Name = "labelChangeCaption";
			this.labelChangeCaption.Size = new Size(143, 28);
			this.labelChangeCaption.TabIndex = 4;
			this.labelChangeCaption.Text = "";
			this.labelChangeCaption.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelChange
			// 
			this.labelChange.AutoSize = true;
			this.labelChange.Dock = DockStyle.Fill;
			this.labelChange.Location = new Point(468, 0);
			this.labelChange.Name = "labelChange";
			this.labelChange.Size = new Size(143, 28);
			this.labelChange.TabIndex = 5;
			this.labelChange.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// panelMain
			// 
			this.panelMain.CanvasColor = Color.Empty;
			this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.chartPayoff);
			this.panelMain.Controls.Add(this.panelBottom);
			this.panelMain.DisabledBackColor = Color.Empty;
			this.panelMain.Dock = DockStyle.Fill;
			this.panelMain.Location = new Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new Size(933, 476);
			this.panelMain.Style.Alignment = StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelMain.Style.Border = eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			this.panelMain.TabIndex = 6;
			// 
			// CtlPayoffResultPreview
			// 
			this.AutoScaleDimensions = new SizeF(7F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.DoubleBuffered = true;
			this.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = Color.White;
			this.Name = "CtlPayoffResultPreview";
			this.Size = new Size(933, 476);
			((ISupportInitialize)this.chartPayoff).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.tableLayoutInfo.ResumeLayout(false);
			this.tableLayoutInfo.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * Shows simulated payoff curves for a portfolio's securities on a chart, with the price range held
 * in two fields. The constructor wires mouse and legend handlers and tags eight labels with
 * highlight keys. INT_FullRedraw copies the current range into a ChartState and computes payoff
 * curves on a background task, guarded by the isBusy flag. WndProc handles message 1025 by taking
 * any ChartState stored in pendingRange and passing it to ApplyRange, which rebuilds every series
 * on the UI thread and clears isBusy.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Portfolio.Properties;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using static IxroLio.Portfolio.Resources.Controls.Simulation;

namespace PortfolioCharts
{
	internal sealed partial class SimulationChartPanel : AbstractPartControl
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public galdaLio.Portfolio.PortfolioData Portfolio
		{
			get { return simulation.PortfolioData; }
			set { simulation.PortfolioData = value; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			// Always yields null and ignores assignment, so no strategy context reaches this
			// panel.
			get { return null; }
			set { }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MinimumValue
		{
			// MinimumValue reads and writes currentPrice, the lower bound copied into each
			// redraw's ChartState.
			get { return currentPrice; }
			set { currentPrice = value; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MaximumValue
		{
			get { return maximumValue; }
			set { maximumValue = value; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static double SharedValue
		{
			// Static, so every panel instance reads the same shared price.
			get { return SharedUnderlyingPrice.Value; }
		}
		
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();
		/// <summary>
		/// Default range runs from -5 to +5 until MinimumValue and MaximumValue are set.
		/// </summary>
		private double currentPrice = -5;
		private double maximumValue = +5;
		private IContainer components;
		private readonly ThreadSafeBool isBusy = new ThreadSafeBool(false);
		private bool hasPendingUpdate;
		private double lastCursorX = double.NaN;
		private ConcurrentDictionary<HighlightKey, bool> highlightStates = new ConcurrentDictionary<HighlightKey, bool>();
		private static readonly ThreadSafeObject<double> SharedUnderlyingPrice;
		private readonly ThreadSafeObject<ChartState> pendingRange = new ThreadSafeObject<ChartState>(null);
		private Chart chart;
		private Panel panel;
		private beeTableLayoutPanel layoutPanel;
		private Label infoLabel;
		private Label valueLabel;
		private Label totalLabel;
		private Label headerLabel;
		private DevComponents.DotNetBar.PanelEx chartPanel;
		private SimulationPanel simulation =  new SimulationPanel();
		
		public SimulationChartPanel()
		{
			// Start with no selected index (-1) and no selected price (NaN); the Labels list must
			// exist before the constructor fills it below.
			simulation.SelectedIndex=-1;
			simulation.SelectedPrice=double.NaN;
			simulation.Labels=new List<Label>();
			InitializeComponent();
			
			CashFlowSettingsPanel.InitializeChart(chart,'Ê','®');
			chart.MouseWheel+=HandleChartMouseWheel;
			chart.MouseEnter+=OnShownRestoreFocus;
			chart.MouseLeave+=ResetSelection;
			chart.MouseMove+=OnChartMouseMove;
			chart.MouseDown+=OnChartMouseDown;
			chart.MouseUp+=OnChartMouseUp;
			chart.CustomizeLegend += CustomizeLegend;
			// All eight highlight keys start enabled; each label's Tag below holds the matching
			// key, and labels are added to Labels in the same key order.
			highlightStates.AddOrUpdate(HighlightKey.Primary, true,(k, v)=>true);
			highlightStates.AddOrUpdate(HighlightKey.Secondary, true,(k, v)=>true);
			highlightStates.AddOrUpdate(HighlightKey.Tertiary, true,(k, v)=>true);
			highlightStates.AddOrUpdate(HighlightKey.Quaternary, true,(k, v)=>true);
			highlightStates.AddOrUpdate(HighlightKey.Quinary, true,(k, v)=>true);
			highlightStates.AddOrUpdate(HighlightKey.Senary, true,(k, v)=>true);
			highlightStates.AddOrUpdate(HighlightKey.Septenary, true,(k, v)=>true);
			highlightStates.AddOrUpdate(HighlightKey.Octonary, true,(k, v)=>true);
			simulation.PrimaryLabel.Tag=HighlightKey.Primary;
			simulation.SecondaryLabel.Tag=HighlightKey.Secondary;
			infoLabel.Tag=HighlightKey.Tertiary;
			simulation.QuaternaryLabel.Tag=HighlightKey.Quaternary;
			simulation.QuinaryLabel.Tag=HighlightKey.Quinary;
			valueLabel.Tag=HighlightKey.Senary;
			totalLabel.Tag=HighlightKey.Septenary;
			simulation.OctonaryLabel.Tag=HighlightKey.Octonary;
			simulation.Labels.Add(simulation.PrimaryLabel);
			simulation.Labels.Add(simulation.SecondaryLabel);
			simulation.Labels.Add(infoLabel);
			simulation.Labels.Add(simulation.QuaternaryLabel);
			simulation.Labels.Add(simulation.QuinaryLabel);
			simulation.Labels.Add(valueLabel);
			simulation.Labels.Add(totalLabel);
			simulation.Labels.Add(simulation.OctonaryLabel);
			ApplyLabelColors();
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
					components=null;
				}
				simulation.OwnerControl=null;
				simulation.PortfolioData=null;
				if(highlightStates!=null)
				{
					highlightStates.Clear();
				}
				highlightStates=null;
				if(simulation.Labels!=null)
				{
					simulation.Labels.Clear();
				}
				simulation.Labels=null;
				// SharedUnderlyingPrice is static, so this update through the two cached delegates
				// affects every panel, not only the one being disposed.
				SharedUnderlyingPrice.TestAndSet(DelegateCache.Instance.AcceptPrice,DelegateCache.Instance.ComputeScaledPrice);
			}
			base.Dispose(disposing);
		}
		
		protected override void WndProc(ref Message m)
		{
			if(m.Msg==1025)
			{
				// The stored state is swapped for null, so a state that has been taken here is not
				// applied again on a later 1025 message.
				ChartState state=pendingRange.Set(null);
				if(state!=null)
				{
					ApplyRange(state);
				}
			}
			else
			{
				base.WndProc(ref m);
			}
		}
		
		protected override void INT_AutoSize()
		{
			// Turns off auto sizing for this panel.
			m_autoSize=false;
		}
		
		protected override void INT_Redraw()
		{
			INT_FullRedraw();
		}
		
		protected override void INT_FullRedraw()
		{
			CalculationScope scope=new CalculationScope();
			scope.Control=this;
			// With no portfolio nothing is computed and isBusy is left untouched.
			if(simulation.PortfolioData==null)
			{
				return;
			}
			// Returns without starting work when TestAndSet(false, true) yields false, so a redraw
			// requested while the flag is set is dropped rather than queued.
			if(!isBusy.TestAndSet(false,true))
			{
				return;
			}
			// The range is copied into the state now, so later changes to MinimumValue or
			// MaximumValue do not affect a calculation already running.
			scope.Context=new ChartState(){minPrice=currentPrice, maxPrice=maximumValue};
			Task.Factory.StartNew(scope.CalculatePayoffCurves).ContinueWith(t =>
			{
				// A faulted task must clear isBusy here, otherwise every later redraw would be
				// rejected by the guard above.
				if(t.IsFaulted)
				{
					Logger.Iceberg.Error(t.Exception);
					isBusy.Value=false;
					return;
				}
				scope.RefreshOnTaskComplete(t);
			});
		}
		
		private void ApplyRange(ChartState report)
		{
			try
			{
				// Every early return still passes through the finally block, which refreshes the
				// series and clears isBusy.
				if(InvokeRequired)
				{
					return;
				}
				if(report==null)
				{
					return;
				}
				if(report.securityIncluded==null)
				{
					return;
				}
				if(report.payoffCurves==null)
				{
					return;
				}
				ClearSeriesData();
				RebuildSeries();
				foreach(Series item in chart.Series)
				{
					bool isSecurity;
					Security element=item.Tag as Security;
					if(element==null)
					{
						continue;
					}
					// A security with no entry in securityIncluded is treated as included.
					if(!report.securityIncluded.TryGetValue(element, out isSecurity))
					{
						isSecurity=true;
					}
					// Included securities get a dashed line of width 1; the rest get a solid line
					// of width 4.
					item.BorderDashStyle=isSecurity ? ChartDashStyle.Dash : ChartDashStyle.Solid;
					item.BorderWidth=isSecurity ? 1 : 4;
					item.BorderColor=element.Strategy.Color;
					item.Color=element.Strategy.Color;
					double[] samples;
					// Only curves of exactly 250 samples are plotted; a missing, null or
					// differently sized array leaves that series with no points.
					if(!report.payoffCurves.TryGetValue(element, out samples) || samples==null || samples.Length!=250)
					{
						continue;
					}
					// X runs from minPrice in steps of priceStep; for example minPrice -5 and step
					// 0.04 give points at -5, -4.96, … up to -5 + 249 × 0.04 = 4.96.
					double price=report.minPrice;
					for(int i = 0; i<250; i++)
					{
						item.Points.AddXY(price,samples[i]);
						price+=report.priceStep;
					}
				}
			}
			catch(Exception ex)
			{
				// Errors are only logged; the finally block still runs.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				RefreshChartSeries();
				isBusy.Value=false;
			}
		}
	}
}

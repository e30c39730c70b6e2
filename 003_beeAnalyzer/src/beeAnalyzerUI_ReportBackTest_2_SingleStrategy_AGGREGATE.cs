/*
 * Runs an aggregate back-test calculation off the UI thread and then shows its results in the
 * report tree and a micro chart. DoWorkAggregatoToReport computes the report and hands it back in
 * a tuple together with the unchanged tree map and selected results. DoCompleteAggregatoToReport
 * receives that tuple in the async callback and marshals the display step onto the UI thread. Both
 * the display step and the failure path close the waiting window and clear IsAsyncReportSpawned.
 * The login timer's handler opens that waiting window only while a report is still running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using System.Collections.Concurrent;
using fenviLin;


namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : RibbonForm
	{
		
		
		
		delegate void ddl_ViewBackTestsAggregates_DoCancelDel();
		/// <summary>
		/// Used with Invoke so the display step runs on the UI thread with the three results as
		/// arguments.
		/// </summary>
		delegate void  ddl_ViewBackTestsAggregates_DoWorkDel (AggregatePerfomanceReport mAggregateResults, List<BackTestResults> mSelectedFileName, Dictionary<BackTestResults, MyNTreeNode> mTree);

		/// <summary>
		/// Passes the tree map and selection through untouched, so the completion callback gets
		/// every input it needs from EndInvoke alone.
		/// </summary>
		private Tuple<AggregatePerfomanceReport, Dictionary<BackTestResults, MyNTreeNode>, List<BackTestResults>> DoWorkAggregatoToReport(
			List<BackTestResults> mSelectedFileName,
			string mOutput11, 
			Dictionary<BackTestResults, MyNTreeNode> Tree)
		{
			{
				

				return new Tuple<AggregatePerfomanceReport, Dictionary<BackTestResults, MyNTreeNode>, List<BackTestResults>>(

					BackTester_AGGREGATE_Vectors_Engine.CalcolaAsink(mSelectedFileName, mOutput11), 
						Tree, mSelectedFileName);
			}
		}
		
		
		private void DoCompleteAggregatoToReport(IAsyncResult args)
		{
			
			AggregatePerfomanceReport mAggregateResults = default ;
			Dictionary<BackTestResults, MyNTreeNode> Tree = default ;
			List<BackTestResults> mSelectedFileName = default ;
			// The async state must hold the DoWorkDelegate as its first element; EndInvoke here
			// rethrows any exception from the background calculation, and the waiting window is
			// then closed on the UI thread.
			Tuple<AggregatePerfomanceReport, Dictionary<BackTestResults, MyNTreeNode>, List<BackTestResults>> OutputResults;
			try {
				OutputResults = ((DoWorkDelegate) ((object[]) args.AsyncState)[0]).EndInvoke(args);
			} catch (Exception) {
				// On failure nothing is displayed; this repeats the cleanup from the display
				// step's finally block.
				MethodInvoker cleanup = () => {
					ToolBarAutoHidden();
					progressBarAggregati.Text = "";
					try {
						this.ReportAsyncForm.Close();
					} catch (Exception) {
					} finally {
						this.IsAsyncReportSpawned = false;
					}
				};
				// The callback normally arrives on a pool thread, and Invoke blocks it until the
				// UI thread has run the cleanup.
				if (this.InvokeRequired) {
					this.Invoke(cleanup);
				} else {
					cleanup();
				}
				return;
			}

				mAggregateResults = OutputResults.Item1;
				Tree = OutputResults.Item2;
				mSelectedFileName = OutputResults.Item3;
			

			if (this.InvokeRequired) {
				this.Invoke(new ddl_ViewBackTestsAggregates_DoWorkDel(ddl_ViewBackTestsAggregates_DoWork) , 
				            new object[] {
								mAggregateResults, 
								mSelectedFileName, 
								Tree
							}
				           );
			} else {
				
				ddl_ViewBackTestsAggregates_DoWork(mAggregateResults, mSelectedFileName, Tree);
			}
		}
		
		
		
		private void ddl_ViewBackTestsAggregates_DoWork(AggregatePerfomanceReport mAggregateResults, 
		                                                List<BackTestResults> mSelectedFileName, 
		                                                Dictionary<BackTestResults, MyNTreeNode> Tree)
		{
			try {
				
				
				MyNTreeNode node2 = SoloAggregateAsyncReport(mAggregateResults, mSelectedFileName, Tree);
				// Swaps the node at index 0 for the new aggregate node, so the tree must already
				// hold a node there.
				TreeViewReports.Nodes.RemoveAt(0);
				TreeViewReports.Nodes.Insert(0, node2);
				
				controller.MyTreeNodes.NTreeNode_Fai_Aggiorna((MyNTreeNode)node2);
				// The profit values and the dates (formatted as dd-MM-yyyy) are paired by index to
				// form the chart's points and labels.
				myUiController.MicroChart_MostraAggiornamentoMicroCharts(
					DevComponents.DotNetBar.eMicroChartType.AreaChart,
					"AggregateStrategy - " + mAggregateResults._Name + " - Profits",
					DevComponents.DotNetBar.eMicroChartTextPosition.Bottom,
					mAggregateResults.AGG_ALL_001_1_TotalNetProfit.ToList(), 
					mAggregateResults.AGG_Vettore_Date.Select(p=>p.ToString("dd-MM-yyyy")).ToList());

				if (node2 != null)
				{
					var argthisNodes = node2.Nodes;
					// Only direct children whose Tag is a lazy summary or comparison report are
					// opened; children with other tags are skipped.
					foreach (MyNTreeNode argNodo in argthisNodes)
					{
						if (argNodo.Tag != null)
						{
							if (argNodo.Tag is Lazy<BackTestReport_Aggregate_Summary>)
							{
								ApriUnReportSpecifico(argNodo , myGraphicsPainter, true);
							}
						}
						if (argNodo.Tag != null)
						{
							if (argNodo.Tag is Lazy<BackTestReport_AGGREGATE_Comparision>)
							{
								ApriUnReportSpecifico(argNodo , myGraphicsPainter, true);
							}
						}
					}
				}
				myGraphicsPainter.SelectedDockTab = 0;
				
			} catch (Exception exc) {
			}
			finally 
			{
				// Runs even if building the report threw, so the waiting window never stays open.
				ToolBarAutoHidden();
				
				progressBarAggregati.Text = "";

				try {
					this.ReportAsyncForm.Close();
				} catch (Exception exc) {
				} finally {
					this.IsAsyncReportSpawned = false;
				}
			}
		}
		
		
		private System.Windows.Forms.Timer LoginTimer
		{
			get
			{
				return _LoginTimer;
			}
			// Locks the instance, so two concurrent assignments cannot leave the handler attached
			// to both timers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.Windows.Forms.Timer tw = default;
				tw = _LoginTimer;
				if (tw != null)
				{
					// Detaches from the old timer before replacing it, so it can no longer raise
					// LoginTimer_Elapsed.
					tw.Tick -= LoginTimer_Elapsed;
				}
				_LoginTimer = value;
				tw = _LoginTimer;
				if (tw != null)
				{
					tw.Tick += LoginTimer_Elapsed;
				}
			}
		}
		private void LoginTimer_Elapsed(object sender, EventArgs e)
		{
			// Disposing on the first tick makes the timer fire only once.
			LoginTimer.Dispose();
			try {
				// If the calculation has already finished, no waiting window is shown.
				if (IsAsyncReportSpawned) {
					ReportAsyncForm = new Informative();
					ReportAsyncForm.TopMost = true;
					ReportAsyncForm.Show();
                }
				
			} catch (Exception exc) {
			}
		}
	}
	
}

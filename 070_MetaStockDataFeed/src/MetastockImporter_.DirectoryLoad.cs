/*
 * Rebuilds the symbol tree from a root directory, with one parent node per portfolio and one child
 * node per stock file, optionally filtered by a timeframe character. Each child starts with
 * placeholder date cells. Its date range is then worked out off the UI thread by BuildDateRange
 * through a delegate BeginInvoke. OnCalculationCompleted collects each result with EndInvoke and
 * hands it to UpdateNodeDates on the UI thread. Changing the multiple-selection setting queues a
 * tree reload through postLoadingActions instead of rebuilding at once.
 */
using App.Rendering;
using torraNix;
using DataFeed;
using DevComponents.AdvTree;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MetaStockDataFeed.My;
using System;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;

namespace MetaStockDataFeed
{
	public partial class MetastockImporter_ : SymbolSelectionWindow
	{
		/// <summary>
		/// Returns early when the requested value equals what GetSupportsMultiple reports, so an
		/// unchanged setting triggers no reload. Otherwise the base setting is applied before
		/// ReloadTree is queued and the pending post-loading actions are run. The context object
		/// carries the owner and value into the queued action.
		/// </summary>
		protected override void SetSupportMultiple(bool v)
		{
			var context = new ReloadContext();
			context.Owner = this;
			context.isChecked = v;

			if (context.isChecked == MetastockDataPreview.GetSupportsMultiple(this, 331, 323)) {
				return;
			}

			base.SetSupportMultiple(context.isChecked);

			postLoadingActions.Add(new Action(context.ReloadTree));
			RunPostLoadingActions();
		}


		#region "Reload Directory"
		/// <summary>
		/// Exceptions inside the outer try are swallowed. The finally block makes sure EndUpdate
		/// always pairs with BeginUpdate, so tree painting resumes even after a failure.
		/// </summary>
		public void ReloadDirectory(string RootDirectory, global::DataFeed.Periodicity TF, bool SupportMultiple)
		{

			try {

				get_SymbolTree().BeginUpdate();
				get_SymbolTree().Nodes.Clear();

				string TFchar = GetPeriodicityChar(TF);

				//------------------------------------------
				//-- Loading directory structure
				try {
					// Each call replaces the previous portfolio group. If loading fails, a message
					// box is shown and the loop below runs over whatever the new group holds.
					controlStore.Portfolio = new torraNix.PortfolioGroup();
					images.AddToPortfolioGroup(controlStore.Portfolio, RootDirectory, true, true, 861, 871);
				} catch (Exception ex) {
					ProjectData.SetProjectError(ex);
					var Ex = ex;
					System.Windows.Forms.MessageBox.Show(Ex.Message, "Portfolio Load");
					ProjectData.ClearProjectError();
				}

				//------------------------------------------
				//-- Building Portolios tree


				int PortfolioIndex = -1;  //Counds Porfolios
				//--for each portfolio       
				foreach (Portfolio p in controlStore.Portfolio.Portfolios) {
					PortfolioIndex += 1; //The index of the Portfolio
					var mainNode = new Node();
					mainNode.Text = new System.IO.DirectoryInfo(p.Path).Name; //The Folder Name

					//--Storing the data
					mainNode.Tag = p;

					//--one cell for each column but the primary one
					foreach (ColumnHeader column in get_SymbolTree().Columns) {
						// The primary column is skipped because the node's own Text fills it.
						if (column == GetPrimaryColumn()) {
							continue;
						}
						images.SetCellAt<Cell, CellCollection>(mainNode.Cells, column.DisplayIndex, null, 608, 594);
					}

					//--Inserting the node in the tree
					get_SymbolTree().Nodes.Add(mainNode);

					// Reset for each portfolio, so the (0, 0) test below matches only the first
					// kept file of the first portfolio.
					int SymbolIndex = -1;

					// Files are collected first. When TF is -1 every file is kept; otherwise only
					// files whose TimeFrame equals TFchar under a binary, case-sensitive
					// comparison are kept.
					List<Metafile> SelectedMetafiles = new List<Metafile>();

					//--------------------------------------
					//--Select the metafiles
					//-------------------------------
					foreach (var meta in p.Stocks) {

						//--Check if is required the Filter by TF
						if ((int)TF != -1) {
							//--Filter by TF
							if (Operators.CompareString(meta.TimeFrame, TFchar, false) != 0) {
								continue;
							}
						}
						SelectedMetafiles.Add(meta);
					}


					//--------------------------------------
					//--Add Symbol
					//-------------------------------
					foreach (Metafile meta in SelectedMetafiles) {
						try {
							//--save in the tag the meta
							var Tag = new MetaFileTag();
							Tag.meta = meta;

							//--create node
							var ChildNode = new Node();
							// A checked increment throws on overflow, which the per-file catch
							// absorbs, so that file gets no node.
							SymbolIndex = checked(SymbolIndex + 1);

							//--the first symbol of the first portfolio is selected
							if (PortfolioIndex == 0 && SymbolIndex == 0) {
								NodoSelezionato = ChildNode;
							}

							//--Colonne
							ChildNode.Text = string.Empty;


							//--Storing the data
							ChildNode.Tag = Tag;


							//--Aggiungo il nodo all'albero
							mainNode.Nodes.Add(ChildNode);

							// The check state reflects whether the file is reported up to date.
							ChildNode.Cells[GetSecondaryColumn().DisplayIndex].SetChecked(griglia.IsMetafileUpToDate(meta, '\u017C', 349), eTreeAction.Expand);
							ChildNode.Cells[GetTertiaryColumn().DisplayIndex].Text = MyApplication.GetMetafileLabel(meta, 137, 160);

							//--Imposta il nome del simbolo
							ChildNode.Cells[GetSymbolColumn().DisplayIndex].Text = MyApplication.GetMetafileLabel(meta, 147, 185);
							ChildNode.Cells[GetQuaternaryColumn().DisplayIndex].Text = meta.TimeFrame;
							ChildNode.Cells[GetDescriptionColumn().DisplayIndex].Text = meta.IDATime.ToString();
							// The date and period cells show a localized placeholder until the
							// background range calculation completes.
							ChildNode.Cells[GetDateColumn().DisplayIndex].Text = My.Resources.MetaStockDataFeed.LocalizedString01();
							ChildNode.Cells[GetPeriodColumn().DisplayIndex].Text = My.Resources.MetaStockDataFeed.LocalizedString01();


							// Marks the range as not yet computed before the background work
							// starts.
							Tag.Calculated_StartDate = DateTime.MinValue;
							Tag.Calculated_EndDate = DateTime.MaxValue;
							Tag.Calculated_StartDate_isValid = false;
							Tag.Calculated_EndDate_isValid = false;
							Tag.AsynkCalcIsEnd = false;


							var lambda = new Func<Metafile, MetaFileTag, Node, Tuple<DateTime, DateTime, MetaFileTag, Node>>(BuildDateRange);
							// The delegate itself is passed as async state inside an object array,
							// so the callback can call EndInvoke on that same delegate instance.
							var t = lambda.BeginInvoke(meta, Tag, ChildNode, OnCalculationCompleted, //--Qui chiama per via Async la procedura che calcola mediante IAsyncResult OnCalculationCompleted
							new object[] { lambda });
						} catch (Exception ex) {
							// A failure for one file is discarded and the loop moves on to the
							// next file, leaving any node already added in place.
							ProjectData.SetProjectError(ex);
							ProjectData.ClearProjectError();
						}
					}


					//--Expand
					mainNode.Expand();
				} //--End loop portfolios
				if (controlStore.Portfolio.Portfolios.Count > 0) {
					var FirstProtfolio = controlStore.Portfolio.Portfolios[0];

					if (FirstProtfolio.Stocks.Count > 0) {
						//--Load the first symbol, just to do not load every time...
						var providerName = FirstProtfolio.Stocks[0].GetName;
						var provider = FirstProtfolio[0];
					}

				}


				// The main layout is refreshed only when the selected node carries a MetaFileTag.
				if (!(NodoSelezionato == null)) {
					if (!(NodoSelezionato.Tag == null)) {
						if (NodoSelezionato.Tag is MetaFileTag) {
							get_MainLayout().Refresh();
						}
					}
				}


				if ((NodoSelezionato != null)) {
					get_SymbolTree().Focus();
					get_SymbolTree().SelectedNode = NodoSelezionato;
				}

			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			} finally {
				get_SymbolTree().EndUpdate();
			}

		}

		/// <summary>
		/// Runs on a worker thread, so it touches no controls and only returns values for the
		/// callback. It returns null when isInitialized is set, which the callback treats as
		/// nothing to update. The approximate lookup is tried first and the accurate one second. If
		/// both fail, start becomes DateTime.MinValue and end comes from UiHelpers.GetTimestamp.
		/// </summary>
		private Tuple<DateTime, DateTime, MetaFileTag, Node> BuildDateRange(Metafile meta, MetaFileTag tag, Node node)
		{
			if (isInitialized) {
				return null;
			}

			DateTime start = DateTime.MaxValue;
			DateTime end = DateTime.MaxValue;

			try {

				My.Resources.Resources.GetDateRange(meta, true, ref start, ref end, '\u02E8', 655);

			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				try {
					/// in case approx metod failed, let's retry with the accurate one
					My.Resources.Resources.GetDateRange(meta, false, ref start, ref end, '\u0301', 870);
				} catch (Exception ex2) {
					ProjectData.SetProjectError(ex2);
					start = DateTime.MinValue;
					end = UiHelpers.GetTimestamp('\u00C8', '\u0087');
					ProjectData.ClearProjectError();
				}
				ProjectData.ClearProjectError();
			}

			return new Tuple<DateTime, DateTime, MetaFileTag, Node>(start, end, tag, node);
		}

		/// <summary>
		/// Invoked on the worker thread when BuildDateRange finishes. Returns without updating when
		/// the form is disposed. Otherwise it marshals the update to the UI thread with Invoke,
		/// because node cells belong to the tree control.
		/// </summary>
		private void OnCalculationCompleted(IAsyncResult ar)
		{
			Tuple<DateTime, DateTime, MetaFileTag, Node> results = default;
			DateTime start = DateTime.MaxValue;
			DateTime end = DateTime.MaxValue;
			MetaFileTag tag;

			// The cast relies on AsyncState being the object array built in ReloadDirectory, with
			// the delegate at index 0.
			results = ((Func<Metafile, MetaFileTag, Node, Tuple<DateTime, DateTime, MetaFileTag, Node>>)((object[])ar.AsyncState)[0]).EndInvoke(ar);

			if (results == null) {
				return;
			}
			start = results.Item1;
			end = results.Item2;
			tag = results.Item3;
			Node nodeToUpdate = results.Item4;

			try {
				if (this.IsDisposed) {
					return;
				}
				if (this.InvokeRequired) {
					this.Invoke(new Action<DateTime, DateTime, MetaFileTag, Node>(UpdateNodeDates), start, end, tag, nodeToUpdate);
				} else {
					UpdateNodeDates(start, end, tag, nodeToUpdate);
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		#endregion

	}

}

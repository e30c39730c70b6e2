using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using fenviLin;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : RibbonForm
	{
		private void TABAPERTI_ActiveTabChange(object a, EventArgs b)
		{
			DockContainerItem activeItem = (DockContainerItem)CurrentBaseItem;
			List<DockContainerItem> otherItems = new List<DockContainerItem>();
			if (!BackTestReport_Weekly.ႨႳ<object>(CurrentBaseItem, 551, 'ɯ'))
			{
				BarClosure closure = null;
				IEnumerator bars = (IEnumerator)BackTestReport_Trades.TagPerCell.Ⴐ<CollectionBase>(beeAnalyzer.My.Resources.Resources.Ⴍ<DotNetBarManager>(DotNetBarManager1, 367, 303), 262, 'Ř');
				try
				{
					while (bars.MoveNext())
					{
						Bar bar = (Bar)bars.Current;
						if (!MyPropertygridFormAdvanced.Ⴅ<Bar>(bar, 'Ž', 'ĸ'))
						{
							continue;
						}
						closure = new BarClosure(closure);
						IEnumerator items = (IEnumerator)BackTestReport_Trades.TagPerCell.Ⴐ<CollectionBase>(BackTestReport_ChartDotNet_SingleNewMeasure.ႤႤ<Bar>(bar, 242, 147), 321, 'ğ');
						try
						{
							while (items.MoveNext())
							{
								object item = InformativaPersonalizzata.Ⴍ<object>(items.Current, 624, 553);
								if (item != (object)activeItem)
								{
									otherItems.Add((DockContainerItem)item);
								}
							}
						}
						finally
						{
							IDisposable disposableItems = items as IDisposable;
							if (disposableItems != null)
							{
								disposableItems.Dispose();
							}
						}
						closure.TargetBar = bar;
						otherItems.ForEach(closure.ApplyToItem);
						otherItems.Clear();
					}
				}
				finally
				{
					IDisposable disposableBars = bars as IDisposable;
					if (disposableBars != null)
					{
						disposableBars.Dispose();
					}
				}
			}
			if (!BackTestReport_Weekly.ႨႳ<object>(TAB_GetReportBaseFrom_DockContainerItem((DockContainerItem)CurrentBaseItem), 734, 'ʖ'))
			{
				ႰႥႭ.RIBBON_AggiornaRibbonInBaseANuovoReportInMostra(TAB_GetReportBaseFrom_DockContainerItem((DockContainerItem)CurrentBaseItem), 1);
			}
			ႰႥႭ.AssegnaTitoloApplicazione(BackTestReport_Summary.ႳႷ(531609917, 1, 1L) + activeItem.Text);
		}

		private void TAB_CommandChiudiTuttiITABAperti(object a, EventArgs b)
		{
			ႰႥႭ.TAB_ChiudiTuttiITABAperti();
		}

		private void TAB_CommandCascadeWindows(object a, EventArgs b)
		{
			beeAnalyzer.My.Resources.Images.Ⴈ<Form>(this, 832, 869);
		}

		private void TAB_OpenReportGeneric(object a, EventArgs b)
		{
			if (BackTestReport_Weekly.ႨႳ<object>(CurrentBaseItem, 154, 'Ò'))
			{
				return;
			}
			BaseItem reportItem = CurrentBaseItem;
			UserControl reportbase = TAB_GetReportBaseFrom_DockContainerItem((DockContainerItem)reportItem);
			if (reportbase is BackTestReportBase_Aggregate)
			{
				((BackTestReportBase_Aggregate)reportbase).GetMyTreeNodeRootAggregate().Open_Report_Chart();
			}
			if (reportbase is BackTestReportBase_Signal)
			{
				((BackTestReportBase_Signal)reportbase).GetMyTreeNodeRootSignal().Open_Report_Chart();
			}
		}

		private void TAB_CommandGraps_PL_LINE(object a, EventArgs b)
		{
			controller.Graphs.MostraGraps_PL_LINE(myUiController);
		}

		private void TAB_CommandGraps_PL_AREA(object a, EventArgs b)
		{
			controller.Graphs.MostraGraps_PL_AREA(myUiController);
		}

		private void TAB_CommandGraps_PL_SubTRADES(object a, EventArgs b)
		{
			controller.Graphs.MostraGraps_PL_SubTRADES(myUiController);
		}

		private void TAB_CommandGraps_PL_MonthlyNetProfit(object a, EventArgs b)
		{
			controller.Graphs.MostraGraps_PL_MonthlyNetProfit(myUiController);
		}

		private void TAB_CommandGraps_PL_MonthlyNetProfitAggregate(object a, EventArgs b)
		{
			controller.Graphs.MostraGraps_PL_MonthlyNetProfitAggregate(myUiController);
		}

		private void TAB_CommandGraphs_Trades_AllTRADES(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Trades_AllTRADES(myUiController);
		}

		private void TAB_CommandGraphs_Trades_WINTRADES(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Trades_WINTRADES(myUiController);
		}

		private void TAB_CommandGraphs_Trades_LoosingTRADES(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Trades_LoosingTRADES(myUiController);
		}

		private void TAB_CommandGraphs_Efficiency_Entry(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Efficiency_Entry(myUiController);
		}

		private void TAB_CommandGraphs_Efficiency_Exit(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Efficiency_Exit(myUiController);
		}

		private void TAB_CommandGraphs_Efficiency_Total(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Efficiency_Total(myUiController);
		}

		private void TAB_CommandGraphs_Draw_DrawDown(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_DrawDown(myUiController);
		}

		private void TAB_CommandGraphs_Draw_DrawDownPL(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_DrawDownPL(myUiController);
		}

		private void TAB_CommandGraphs_Draw_MaximumAdverseExcursion(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_MaximumAdverseExcursion(myUiController);
		}

		private void TAB_CommandGraphs_Draw_MaximumAdverseExcursion_Perc(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_MaximumAdverseExcursion_Perc(myUiController);
		}

		private void TAB_CommandGraphs_Draw_RunUP(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_RunUP(myUiController);
		}

		private void TAB_CommandGraphs_Draw_RunUPPL(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_RunUPPL(myUiController);
		}

		private void TAB_CommandGraphs_Draw_MaximumFavorableExcursion(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_MaximumFavorableExcursion(myUiController);
		}

		private void TAB_CommandGraphs_Draw_MaximumFavorableExcursion_Perc(object a, EventArgs b)
		{
			controller.Graphs.MostraGraphs_Draw_MaximumFavorableExcursion_Perc(myUiController);
		}

		private void TAB_Visibility_ImpostaNumberoOfDimensionGrafico(object a, EventArgs b)
		{
			bool is2D = BackTestReport_Annual.ႤႷ<SwitchButtonItem>(SwitchButtonItem1, '\u0015', 1);
			if (is2D)
			{
				controller.Graphs.MostraGraps_ImpostaNumberoOfDimensionGrafico(myUiController, GraphDimensions._2D);
			}
			else
			{
				controller.Graphs.MostraGraps_ImpostaNumberoOfDimensionGrafico(myUiController, GraphDimensions._3D);
			}
		}

		private void TAB_CommandButtonLoad(object a, EventArgs b)
		{
			ႰႥႭ.LoadProgettoDaFileSuDisco();
		}

		private void TAB_CommandOpenSaveProject(object a, EventArgs b)
		{
			ႰႥႭ.SalvaProgettoCorrente(BackTestReport_Daily.ႨႳ<CompleteReport>(ႳႣ.ႣႠ, 393, 387), ႳႣ.ႣႠ, myUiController.DefaultSave_Folder);
		}

		private void TAB_CommandChangeTopMost(object a, EventArgs b)
		{
			ChangeTopMostStatus();
		}

		public void ChangeTopMostStatus()
		{
			FORM_AggregateChart_GANTT_Settings.ႤႥ<Form>(this, !BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.Ⴃ<Form>(this, 995, 'Ό'), 940, 1003);
			setTopMost(base.TopMost);
		}

		private void TAB_COMMAND_Controller_ShowException(object a, EventArgs b)
		{
			BackTestReport_Trades.ႣႳ<Control>(new MyPropertygridFormAdvanced(UiController), 116, 16);
		}

		private void CircularProgressItem1_Start()
		{
			BackTestReport_AGGREGATE_GANTT.TagPerInterval.ႭႨ<CircularProgressItem>(CircularProgressItem1, true, 'Ȳ', 569);
			CircularProgressItem1.Start();
		}

		private void CircularProgressItem1_Stop()
		{
			BackTestReport_AGGREGATE_GANTT.TagPerInterval.ႭႨ<CircularProgressItem>(CircularProgressItem1, false, 'Ö', 221);
			CircularProgressItem1.Stop();
		}

		private void TAB_COMMAND_IF_File_SavePNG(object a, EventArgs b)
		{
			if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 187, 249), 96, 57), 480, 'ƨ'))
			{
				return;
			}
			if (!(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 1020, 958) is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
			{
				return;
			}
			BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari backTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari = (BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 782, 844);
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			if (BackTestReport_Weekly.ႨႳ<object>(myUiController.DefaultImageSave_Folder, 548, 'ɬ') | BackTestresult_Example.ႭႰ<string, string>(myUiController.DefaultImageSave_Folder, BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 26, 1061735885), false, 554, 529) == 0)
			{
				myUiController.DefaultImageSave_Folder = BackTestReport_AGGREGATE_SingleNewMeasure.ႰႨ(939, 928);
			}
			try
			{
				global::ႷႷ.ႼႷ.Ⴍ<string>(myUiController.DefaultImageSave_Folder, '`', 41);
			}
			catch (Exception ex)
			{
				BackTestReport_Weekly.ႤႨ<Exception>(ex, 'Ź', 340);
				global::ႷႷ.ႼႨ.Ⴍ<string>(BackTestReport_Summary.ႳႳ(4, 1568489701, typeof(BackTestReport_AGGREGATE_Comparision.AggregateRowTAG)), 167, 135);
				BackTestReport_AGGREGATE_Daily.ႰႣ(204, 178);
			}
			BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(saveFileDialog, myUiController.DefaultImageSave_Folder, 202, 219);
			InformativaPersonalizzata.Ⴐ<FileDialog, string>(saveFileDialog, BackTestReportBase_Aggregate.Ⴓ(null, 286983427, 5), 54, 3);
			beeAnalyzer.My.Resources.Icon_Resource.Ⴍ<string, FileDialog>(saveFileDialog, BackTestReportBase_Aggregate.Ⴓ(null, 286983436, 2), 806, 776);
			DialogResult dialogResult = saveFileDialog.ShowDialog();
			if (dialogResult != DialogResult.OK)
			{
				return;
			}
			string fileName = saveFileDialog.FileName;
			try
			{
				if (!Information.IsNothing(backTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
				{
					backTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.SalvaImmagine(fileName);
				}
				MessageBox.Show(Informative.Ⴈ(6, 1284032248, null));
			}
			catch (Exception ex3)
			{
				ProjectData.SetProjectError(ex3);
				Exception ex2 = ex3;
				MessageBox.Show(ex2.Message, Informative.Ⴈ(7, 1284032234, null));
				ProjectData.ClearProjectError();
			}
		}

		private void TAB_COMMAND_IF_File_PrintImageChart(object a, EventArgs b)
		{
			if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 200, 138), 976, 905), 114, ':'))
			{
				return;
			}
			if (!(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 204, 142) is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
			{
				return;
			}
			BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari backTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari = (BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 189, 255);
			try
			{
				if (!BackTestReport_Weekly.ႨႳ<object>(backTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari, 592, 'Ș'))
				{
					backTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.StampaImmagineChart();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				MessageBox.Show(ex2.Message, BackTestReport_Summary.ႳႳ(6, 1568491657, typeof(FORM_AggregateChart_CHARTS_Settings)));
				ProjectData.ClearProjectError();
			}
		}

		private void TAB_Visibility_IF_Monthly_Standard(object a, EventArgs b)
		{
			if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 76, 14), 436, 493), 825, 'ͱ'))
			{
				return;
			}
			if (!(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 745, 683) is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
			{
				return;
			}
			((BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 517, 583)).ShowSpecificChart(ChartType.Aggregate_Monthly_Standard);
			LabelItem39.Checked = true;
			LabelItem42.Checked = false;
		}

		private void TAB_Visibility_IF_Monthly_Averaged(object a, EventArgs b)
		{
			if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 906, 968), 543, 582), 497, 'ƹ'))
			{
				return;
			}
			if (!(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 961, 899) is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
			{
				return;
			}
			((BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 647, 709)).ShowSpecificChart(ChartType.Aggregate_Monthly_Averaged);
			LabelItem39.Checked = false;
			LabelItem42.Checked = true;
		}

		private void TAB_Visibility_IF_Indicatori_ProperitàGrafico(object a, EventArgs b)
		{
			if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 870, 804), 413, 452), 1000, 'Π'))
			{
				return;
			}
			if (!(MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 493, 431) is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
			{
				return;
			}
			BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari chart = (BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)MyNRichTextLabel.ႨႣ<BaseItem>(ActiveTabItem, 97, 35);
			FORM_AggregateChart_CHARTS_Settings form = new FORM_AggregateChart_CHARTS_Settings(chart, global::ႷႷ.ChartSettingsApplier.ႷႨ(chart.ႠႥ()), chart.ႠႥ(), MyReportCompleto);
			form.TopMost = true;
			form.Show();
		}
	}
}
